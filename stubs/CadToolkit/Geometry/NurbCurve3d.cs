// Stands in for the drawing toolkit's 3D NURBS curve (Teigha.Geometry.NurbCurve3d): evaluated by de Boor's rule.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>
	/// A NURBS curve: degree, knots, control points and weights. Made from points with tangents
	/// (Hermite data) or from fit points, it is the cubic through the points, each piece a Bezier
	/// span whose inner control points follow the tangents.
	/// </summary>
	public partial class NurbCurve3d : Curve3d
	{
		readonly List<Point3d> controlPoints = new List<Point3d>();
		readonly List<double> weights = new List<double>();
		readonly List<double> knots = new List<double>();

		public NurbCurve3d(int degree, KnotCollection knots, Point3dCollection controlPoints, bool isPeriodic)
		{
			Degree = degree;
			this.knots.AddRange(knots);
			this.controlPoints.AddRange(controlPoints);
			foreach (Point3d p in controlPoints)
				weights.Add(1);
			IsPeriodicCurve = isPeriodic;
		}

		public NurbCurve3d(int degree, KnotCollection knots, Point3dCollection controlPoints, DoubleCollection weights, bool isPeriodic) : this(degree, knots, controlPoints, isPeriodic)
		{
			this.weights.Clear();
			this.weights.AddRange(weights);
		}

		/// <summary>Through the points, with the given first derivative at each.</summary>
		public NurbCurve3d(Point3dCollection fitPoints, Vector3dCollection firstDerivatives, bool isPeriodic)
		{
			var parameters = new List<double>();
			for (int i = 0; i < fitPoints.Count; i++)
				parameters.Add(i);
			Hermite(new List<Point3d>(fitPoints), new List<Vector3d>(firstDerivatives), parameters);
			IsPeriodicCurve = isPeriodic;
		}

		/// <summary>Through the fit points, spaced by the chord (or as asked), with the end tangents when they are given.</summary>
		public NurbCurve3d(Point3dCollection fitPoints, Vector3d startTangent, Vector3d endTangent, bool startTangentDefined, bool endTangentDefined, KnotParameterizationEnum knotParam)
		{
			var points = new List<Point3d>(fitPoints);
			var parameters = new List<double> { 0 };
			for (int i = 1; i < points.Count; i++)
			{
				double chord = points[i - 1].DistanceTo(points[i]);
				double step = knotParam == KnotParameterizationEnum.Uniform ? 1 : knotParam == KnotParameterizationEnum.SqrtChord ? Math.Sqrt(chord) : chord;
				parameters.Add(parameters[i - 1] + (step == 0 ? 1e-9 : step));
			}
			var tangents = new List<Vector3d>();
			int last = points.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				if (i == 0 && startTangentDefined || i == last && endTangentDefined)
				{
					Vector3d given = i == 0 ? startTangent : endTangent;
					double span = i == 0 ? parameters[1] - parameters[0] : parameters[last] - parameters[last - 1];
					tangents.Add(given.GetNormal() * (points[i == 0 ? 1 : last].DistanceTo(points[i == 0 ? 0 : last - 1]) / span));
				}
				else
				{
					int a = Math.Max(0, i - 1), b = Math.Min(last, i + 1);
					tangents.Add(a == b ? new Vector3d(0, 0, 0) : (points[b] - points[a]) / (parameters[b] - parameters[a]));
				}
			}
			Hermite(points, tangents, parameters);
		}

		void Hermite(List<Point3d> points, List<Vector3d> derivatives, List<double> parameters)
		{
			Degree = 3;
			for (int i = 0; i < points.Count; i++)
			{
				double before = i > 0 ? parameters[i] - parameters[i - 1] : 0, after = i + 1 < points.Count ? parameters[i + 1] - parameters[i] : 0;
				if (i > 0)
					controlPoints.Add(points[i] - derivatives[i] * (before / 3));
				controlPoints.Add(points[i]);
				if (i + 1 < points.Count)
					controlPoints.Add(points[i] + derivatives[i] * (after / 3));
				// Every inner fit point's knot is repeated three times, so a curve through n
				// points gets 3n−2 control points and is only tangent-continuous at those points.
				// The toolkit's own curve through fit points is a single cubic spline with single
				// inner knots and n+2 control points.
				int multiplicity = i == 0 || i + 1 == points.Count ? 4 : 3;
				for (int k = 0; k < multiplicity; k++)
					knots.Add(parameters[i]);
			}
			foreach (Point3d p in controlPoints)
				weights.Add(1);
		}

		public int Degree { get; private set; }
		public bool IsRational => weights.Exists(w => w != 1);
		public int NumberOfControlPoints => controlPoints.Count;
		public int NumberOfKnots => knots.Count;
		bool IsPeriodicCurve { get; }

		public Point3d ControlPointAt(int index)
		{
			return controlPoints[index];
		}

		public double WeightAt(int index)
		{
			return weights[index];
		}

		public double KnotAt(int index)
		{
			return knots[index];
		}

		internal List<Point3d> ControlPoints => controlPoints;
		internal List<double> Weights => weights;
		internal List<double> Knots => knots;

		internal override Interval NaturalInterval => knots.Count == 0 ? new Interval(0, 0, 1e-12) : new Interval(knots[Degree], knots[knots.Count - Degree - 1], 1e-12);

		internal override Point3d PointAt(double parameter)
		{
			int n = controlPoints.Count;
			if (n == 0)
				return Point3d.Origin;
			if (knots.Count != n + Degree + 1)
				return controlPoints[0];
			int span = Degree;
			while (span < n - 1 && parameter >= knots[span + 1])
				span++;
			var x = new double[Degree + 1];
			var y = new double[Degree + 1];
			var z = new double[Degree + 1];
			var w = new double[Degree + 1];
			for (int j = 0; j <= Degree; j++)
			{
				Point3d p = controlPoints[span - Degree + j];
				double weight = weights[span - Degree + j];
				x[j] = p.X * weight;
				y[j] = p.Y * weight;
				z[j] = p.Z * weight;
				w[j] = weight;
			}
			for (int r = 1; r <= Degree; r++)
				for (int j = Degree; j >= r; j--)
				{
					int i = span - Degree + j;
					double denominator = knots[i + Degree - r + 1] - knots[i];
					double a = denominator == 0 ? 0 : (parameter - knots[i]) / denominator;
					x[j] = (1 - a) * x[j - 1] + a * x[j];
					y[j] = (1 - a) * y[j - 1] + a * y[j];
					z[j] = (1 - a) * z[j - 1] + a * z[j];
					w[j] = (1 - a) * w[j - 1] + a * w[j];
				}
			double weightAt = w[Degree] == 0 ? 1 : w[Degree];
			return new Point3d(x[Degree] / weightAt, y[Degree] / weightAt, z[Degree] / weightAt);
		}

		public override bool IsPeriodic(out double period)
		{
			period = IsPeriodicCurve ? GetInterval().Length : 0;
			return IsPeriodicCurve;
		}
	}
}
