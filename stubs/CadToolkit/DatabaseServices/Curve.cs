// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): parameters, points, distances and
// area, each worked out by the curve type; the members its callers use beside Entities.cs.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		static readonly double[] gaussNodes = { 0, -0.5384693101056831, 0.5384693101056831, -0.9061798459386640, 0.9061798459386640 };
		static readonly double[] gaussWeights = { 0.5688888888888889, 0.4786286704993665, 0.4786286704993665, 0.2369268850561891, 0.2369268850561891 };

		public virtual double StartParam => throw NotApplicable();
		public virtual double EndParam => throw NotApplicable();
		public virtual Point3d StartPoint => GetPointAtParameter(StartParam);
		public virtual Point3d EndPoint => GetPointAtParameter(EndParam);

		/// <summary>The area inside the curve; for an open curve, inside the curve and the line joining its ends.</summary>
		public virtual double Area => throw NotApplicable();

		public virtual Point3d GetPointAtParameter(double value)
		{
			throw NotApplicable();
		}

		/// <summary>The length along the curve from its start to the parameter.</summary>
		public virtual double GetDistanceAtParameter(double value)
		{
			throw NotApplicable();
		}

		public virtual Point3d GetPointAtDist(double value)
		{
			return GetPointAtParameter(ParameterAtDistance(value));
		}

		Exception NotApplicable()
		{
			return new Runtime.Exception("eNotApplicable: " + GetType().Name);
		}

		/// <summary>The parameter at a length along the curve, by halving the parameter range.</summary>
		internal double ParameterAtDistance(double distance)
		{
			double low = StartParam, high = EndParam;
			for (int i = 0; i < 60; i++)
			{
				double middle = (low + high) / 2;
				if (GetDistanceAtParameter(middle) < distance)
					low = middle;
				else
					high = middle;
			}
			return (low + high) / 2;
		}

		/// <summary>The point at an angle on a circle in the plane of the normal (angles from the plane's X axis).</summary>
		internal static Point3d OnCircle(Point3d center, Vector3d normal, double radius, double angle)
		{
			Vector3d.Axes(normal, out Vector3d xAxis, out Vector3d yAxis);
			return center + xAxis * (radius * Math.Cos(angle)) + yAxis * (radius * Math.Sin(angle));
		}

		/// <summary>The integral of f from one value to another, by five-point Gauss-Legendre on equal pieces.</summary>
		internal static double Integral(Func<double, double> f, double from, double to, int pieces)
		{
			double sum = 0, half = (to - from) / pieces / 2;
			for (int piece = 0; piece < pieces; piece++)
			{
				double middle = from + (2 * piece + 1) * half;
				for (int i = 0; i < gaussNodes.Length; i++)
					sum += gaussWeights[i] * f(middle + half * gaussNodes[i]);
			}
			return sum * half;
		}

		/// <summary>The curve's derivative at a parameter, by central differences.</summary>
		internal Vector3d Tangent(double value)
		{
			const double step = 1e-6;
			return (GetPointAtParameter(value + step) - GetPointAtParameter(value - step)) * (1 / (2 * step));
		}

		/// <summary>The length between two parameters, by integrating the derivative.</summary>
		internal double NumericDistance(double from, double to, int pieces)
		{
			return Integral(t => Tangent(t).Length, from, to, pieces);
		}

		/// <summary>
		/// The area in the XY plane inside the curve and the line from its end back to its start, by
		/// Green's theorem: half the integral of x dy - y dx along the curve, plus the closing line's share.
		/// </summary>
		internal double NumericArea(int pieces)
		{
			double alongCurve = Integral(t =>
			{
				Point3d point = GetPointAtParameter(t);
				Vector3d tangent = Tangent(t);
				return point.X * tangent.Y - point.Y * tangent.X;
			}, StartParam, EndParam, pieces);
			Point3d start = StartPoint, end = EndPoint;
			return Math.Abs(alongCurve + end.X * start.Y - end.Y * start.X) / 2;
		}
	}
}
