// Stands in for the drawing toolkit's NURBS data of a spline (Teigha.DatabaseServices.NurbsData).
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A spline's degree, flags, control points, knots and weights; two are equal when all of these are.</summary>
	public class NurbsData
	{
		readonly Point3dCollection controlPoints;
		readonly DoubleCollection knots;
		readonly DoubleCollection weights;

		public NurbsData(int degree, bool rational, bool closed, bool periodic, Point3dCollection controlPoints, DoubleCollection knots, DoubleCollection weights, double controlPointTolerance, double knotTolerance)
		{
			Degree = degree;
			Rational = rational;
			Closed = closed;
			Periodic = periodic;
			this.controlPoints = new Point3dCollection(controlPoints.ToArray());
			this.knots = new DoubleCollection(knots.ToArray());
			this.weights = new DoubleCollection(weights.ToArray());
			ControlPointTolerance = controlPointTolerance;
			KnotTolerance = knotTolerance;
		}

		public int Degree { get; }
		public bool Rational { get; }
		public bool Closed { get; }
		public bool Periodic { get; }
		public double ControlPointTolerance { get; }
		public double KnotTolerance { get; }

		public Point3dCollection GetControlPoints()
		{
			return controlPoints;
		}

		public DoubleCollection GetKnots()
		{
			return knots;
		}

		public DoubleCollection GetWeights()
		{
			return weights;
		}

		public bool IsEqualTo(NurbsData other)
		{
			return !(other is null) && Degree == other.Degree && Rational == other.Rational && Closed == other.Closed && Periodic == other.Periodic &&
				ControlPointTolerance == other.ControlPointTolerance && KnotTolerance == other.KnotTolerance &&
				controlPoints.SequenceEqual(other.controlPoints) && knots.SequenceEqual(other.knots) && weights.SequenceEqual(other.weights);
		}

		public static bool operator ==(NurbsData a, NurbsData b)
		{
			return a is null ? b is null : a.IsEqualTo(b);
		}

		public static bool operator !=(NurbsData a, NurbsData b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return IsEqualTo(obj as NurbsData);
		}

		public override int GetHashCode()
		{
			return Degree ^ controlPoints.Count ^ knots.Count;
		}
	}
}
