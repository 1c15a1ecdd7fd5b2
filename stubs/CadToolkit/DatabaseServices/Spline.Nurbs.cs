// Stands in for the toolkit's spline (Teigha.DatabaseServices.Spline): its NURBS and fit data, the members its callers use beside Spline.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A spline keeps its knots and weights (all 1, and not rational, unless given) beside its control points, and the
	/// points it was fitted through. Made from fit points, it is the cubic through them (see
	/// NurbCurve3d), the fit points kept as its fit data; changing the control data drops the fit data.
	/// Weights are kept and reported; the curve is drawn from the control points and knots.
	/// </summary>
	public partial class Spline
	{
		readonly List<double> knots = new List<double>();
		readonly List<double> weights = new List<double>();
		readonly List<Point3d> fitPoints = new List<Point3d>();
		bool rational;

		public Spline(Point3dCollection fitPoints, int order, double fitTolerance) : this(fitPoints, new Vector3d(0, 0, 0), new Vector3d(0, 0, 0), order, fitTolerance)
		{
		}

		public Spline(Point3dCollection fitPoints, Vector3d startTangent, Vector3d endTangent, int order, double fitTolerance) : this()
		{
			this.fitPoints.AddRange(fitPoints);
			StartFitTangent = startTangent;
			EndFitTangent = endTangent;
			FitTolerance = fitTolerance;
			Refit();
		}

		public Spline(int degree, bool rational, bool closed, bool periodic, Point3dCollection controlPoints, DoubleCollection knots, DoubleCollection weights, double controlPointTolerance, double knotTolerance) : this()
		{
			SetNurbs(degree, controlPoints, knots, weights);
			this.rational = rational;
		}

		public double FitTolerance { get; set; }
		public Vector3d StartFitTangent { get; set; }
		public Vector3d EndFitTangent { get; set; }
		public bool HasFitData => fitPoints.Count > 0;
		public int NumFitPoints => fitPoints.Count;
		public int NumControlPoints => controlPoints.Count;
		public bool IsRational => rational;
		public bool IsNull => controlPoints.Count == 0;

		public NurbsData NurbsData
		{
			get
			{
				var knotList = new DoubleCollection(Enumerable.Range(0, controlPoints.Count + Degree + (controlPoints.Count == 0 ? 0 : 1)).Select(Knot).ToArray());
				return new NurbsData(Degree, IsRational, IsClosedSpline, false, new Point3dCollection(controlPoints.ToArray()), knotList, new DoubleCollection(weights.ToArray()), Tolerance.Global.EqualPoint, Tolerance.Global.EqualPoint);
			}
			set
			{
				// A rational spline is weighted: it needs a weight for each control point.
				if (value.Rational && value.GetWeights().Count != value.GetControlPoints().Count)
					throw new Runtime.Exception("eGeneralModelingFailure");
				SetNurbs(value.Degree, value.GetControlPoints(), value.GetKnots(), value.GetWeights());
				rational = value.Rational;
				fitPoints.Clear();
			}
		}

		public FitData FitData
		{
			get => new FitData(StartFitTangent, EndFitTangent, new Point3dCollection(fitPoints.ToArray()), Degree, FitTolerance);
			set
			{
				fitPoints.Clear();
				fitPoints.AddRange(value.GetFitPoints());
				StartFitTangent = value.StartTangent;
				EndFitTangent = value.EndTangent;
				FitTolerance = value.FitTolerance;
				Refit();
			}
		}

		bool IsClosedSpline => controlPoints.Count > 1 && controlPoints[0].IsEqualTo(controlPoints[controlPoints.Count - 1]);

		void SetNurbs(int degree, IEnumerable<Point3d> newControlPoints, IEnumerable<double> newKnots, IEnumerable<double> newWeights)
		{
			Degree = degree;
			controlPoints.Clear();
			controlPoints.AddRange(newControlPoints);
			knots.Clear();
			knots.AddRange(newKnots);
			weights.Clear();
			weights.AddRange(newWeights);
			while (weights.Count < controlPoints.Count)
				weights.Add(1);
		}

		/// <summary>The control data of the cubic through the fit points.</summary>
		void Refit()
		{
			if (fitPoints.Count < 2)
			{
				SetNurbs(3, fitPoints, new double[0], new double[0]);
				return;
			}
			var curve = new NurbCurve3d(new Point3dCollection(fitPoints.ToArray()), StartFitTangent, EndFitTangent, !StartFitTangent.IsZeroLength(), !EndFitTangent.IsZeroLength(), KnotParameterizationEnum.Chord);
			SetNurbs(curve.Degree, curve.ControlPoints, curve.Knots, curve.Weights);
		}

		public Point3d GetFitPointAt(int index)
		{
			return fitPoints[index];
		}

		public void SetFitPointAt(int index, Point3d point)
		{
			fitPoints[index] = point;
			Refit();
		}

		public Point3d GetControlPointAt(int index)
		{
			return controlPoints[index];
		}

		public void SetControlPointAt(int index, Point3d point)
		{
			controlPoints[index] = point;
			fitPoints.Clear();
		}

		/// <summary>The weight of a control point; a spline that is not rational has none (-1).</summary>
		public double WeightAt(int index)
		{
			return rational ? weights[index] : -1;
		}

		public void SetWeightAt(int index, double weight)
		{
			weights[index] = weight;
			rational = true;
			fitPoints.Clear();
		}

		public void PurgeFitData()
		{
			fitPoints.Clear();
		}

		/// <summary>Adds a knot (by Boehm's rule: the curve keeps its shape and gains a control point).</summary>
		public void InsertKnot(double parameter)
		{
			if (controlPoints.Count <= Degree)
				return;
			if (knots.Count != controlPoints.Count + Degree + 1)
				knots.AddRange(Enumerable.Range(0, controlPoints.Count + Degree + 1).Select(Knot).ToList());
			int k = Degree;
			while (k < controlPoints.Count - 1 && knots[k + 1] <= parameter)
				k++;
			var points = new List<Point3d>();
			for (int i = 0; i <= controlPoints.Count; i++)
			{
				if (i <= k - Degree)
					points.Add(controlPoints[i]);
				else if (i > k)
					points.Add(controlPoints[i - 1]);
				else
				{
					double a = (parameter - knots[i]) / (knots[i + Degree] - knots[i]);
					points.Add(controlPoints[i - 1] + (controlPoints[i] - controlPoints[i - 1]) * a);
				}
			}
			knots.Insert(k + 1, parameter);
			weights.Insert(k + 1, 1);
			controlPoints.Clear();
			controlPoints.AddRange(points);
			fitPoints.Clear();
		}

		/// <summary>The same curve between the parameters: knots are inserted at each until it is Degree deep (the shape stays), and the part keeps the control points and knots between.</summary>
		internal override Curve Between(double from, double to)
		{
			var whole = new Spline(Degree, rational, false, false, new Point3dCollection(controlPoints.ToArray()), NurbsData.GetKnots(), new DoubleCollection(weights.ToArray()), 0, 0);
			foreach (double t in new[] { from, to })
				for (int depth = whole.knots.Count(k => k == t); depth < Degree; depth++)
					whole.InsertKnot(t);
			int first = whole.knots.LastIndexOf(from) - Degree, count = whole.knots.IndexOf(to) - first;
			return new Spline(Degree, rational, false, false, new Point3dCollection(whole.controlPoints.GetRange(first, count).ToArray()),
				new DoubleCollection(whole.knots.GetRange(first, count + Degree + 1).ToArray()), new DoubleCollection(whole.weights.GetRange(first, count).ToArray()), 0, 0);
		}

		/// <summary>Raising the degree rebuilds the control points by degree elevation, which the stand-in does not do: the spline stays as it is.</summary>
		public void ElevateDegree(int newDegree)
		{
		}
	}
}
