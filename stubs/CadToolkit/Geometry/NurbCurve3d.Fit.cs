// Stands in for the drawing toolkit's 3D NURBS curve (Teigha.Geometry.NurbCurve3d): made from other curves, and its fit data.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>
	/// A curve made from fit points keeps them with its end tangents; changing them makes the curve
	/// through them again. PurgeFitData drops them and keeps the curve.
	/// </summary>
	public partial class NurbCurve3d
	{
		readonly List<Point3d> fitPoints = new List<Point3d>();
		Vector3d startTangent, endTangent;

		/// <summary>An empty curve (no control points).</summary>
		public NurbCurve3d()
		{
			Degree = 3;
		}

		/// <summary>The straight segment: degree 1 from its start to its end.</summary>
		public NurbCurve3d(LineSegment3d segment)
		{
			Degree = 1;
			knots.AddRange(new double[] { 0, 0, 1, 1 });
			controlPoints.AddRange(new[] { segment.StartPoint, segment.EndPoint });
			weights.AddRange(new double[] { 1, 1 });
		}

		/// <summary>The elliptical arc exactly, as rational quadratic pieces of at most a quarter turn each.</summary>
		public NurbCurve3d(EllipticalArc3d arc)
		{
			Degree = 2;
			double sweep = arc.EndAngle - arc.StartAngle;
			int pieces = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / (Math.PI / 2) - 1e-9));
			double step = sweep / pieces, middleWeight = Math.Cos(step / 2);
			Func<double, Vector3d> along = a => arc.MajorAxis * (arc.MajorRadius * Math.Cos(a)) + arc.MinorAxis * (arc.MinorRadius * Math.Sin(a));
			knots.AddRange(new double[] { arc.StartAngle, arc.StartAngle, arc.StartAngle });
			for (int i = 0; i < pieces; i++)
			{
				double a0 = arc.StartAngle + step * i, a1 = a0 + step;
				if (i == 0)
				{
					controlPoints.Add(arc.Center + along(a0));
					weights.Add(1);
				}
				controlPoints.Add(arc.Center + along((a0 + a1) / 2) / middleWeight);
				weights.Add(middleWeight);
				controlPoints.Add(arc.Center + along(a1));
				weights.Add(1);
				knots.Add(a1);
				knots.Add(a1);
			}
			knots.Add(arc.EndAngle);
		}

		public NurbCurve3d(Point3dCollection fitPoints) : this(fitPoints, new Vector3d(), new Vector3d(), false, false)
		{
		}

		public NurbCurve3d(Point3dCollection fitPoints, Vector3d startTangent, Vector3d endTangent, bool startTangentDefined, bool endTangentDefined) : this(fitPoints, startTangent, endTangent, startTangentDefined, endTangentDefined, KnotParameterizationEnum.Chord)
		{
			this.fitPoints.AddRange(fitPoints);
			this.startTangent = startTangentDefined ? startTangent : new Vector3d();
			this.endTangent = endTangentDefined ? endTangent : new Vector3d();
		}

		public int NumFitPoints => fitPoints.Count;

		public Point3d GetFitPointAt(int index)
		{
			return fitPoints[index];
		}

		public bool AddFitPointAt(int index, Point3d point)
		{
			fitPoints.Insert(index, point);
			return Refit();
		}

		public bool DeleteFitPointAt(int index)
		{
			fitPoints.RemoveAt(index);
			return Refit();
		}

		public bool SetFitPointAt(int index, Point3d point)
		{
			fitPoints[index] = point;
			return Refit();
		}

		/// <summary>The start and end tangents of the fit data (zero where none is given).</summary>
		public Vector3d[] GetFitTangents()
		{
			return new[] { startTangent, endTangent };
		}

		public bool SetFitTangents(Vector3d startTangent, Vector3d endTangent)
		{
			this.startTangent = startTangent;
			this.endTangent = endTangent;
			return Refit();
		}

		public bool SetFitData(Point3dCollection fitPoints, Vector3d startTangent, Vector3d endTangent)
		{
			this.fitPoints.Clear();
			this.fitPoints.AddRange(fitPoints);
			this.startTangent = startTangent;
			this.endTangent = endTangent;
			return Refit();
		}

		public bool PurgeFitData()
		{
			bool had = fitPoints.Count > 0;
			fitPoints.Clear();
			return had;
		}

		/// <summary>Gives every control point the weight; equal weights leave the curve where it is.</summary>
		public void MakeRational(double weight)
		{
			for (int i = 0; i < weights.Count; i++)
				weights[i] = weight;
		}

		/// <summary>The curve through the fit points again, with the end tangents that are not zero.</summary>
		bool Refit()
		{
			if (fitPoints.Count < 2)
				return false;
			var points = new Point3dCollection(fitPoints.ToArray());
			var fitted = new NurbCurve3d(points, startTangent, endTangent, !startTangent.IsZeroLength(), !endTangent.IsZeroLength(), KnotParameterizationEnum.Chord);
			Degree = fitted.Degree;
			controlPoints.Clear();
			controlPoints.AddRange(fitted.controlPoints);
			weights.Clear();
			weights.AddRange(fitted.weights);
			knots.Clear();
			knots.AddRange(fitted.knots);
			return true;
		}

		public NurbCurve3dData DefinitionData
		{
			get
			{
				var knotCollection = new KnotCollection();
				foreach (double k in knots)
					knotCollection.Add(k);
				double period;
				return new NurbCurve3dData(Degree, IsRational, IsPeriodic(out period), knotCollection, new Point3dCollection(controlPoints.ToArray()), new DoubleCollection(weights.ToArray()));
			}
		}
	}
}
