// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): the parameter of a point on it, and its derivative.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		/// <summary>The parameter of the curve's point at the given point; a point off the curve (or a curve with no extent) is eInvalidInput.</summary>
		public virtual double GetParameterAtPoint(Point3d point)
		{
			double start = StartParam, end = EndParam;
			if (!(end > start))
				throw new Runtime.Exception("eInvalidInput");
			double value = ParameterSearch.Least(t => GetPointAtParameter(t).DistanceTo(point), start, end);
			if (GetPointAtParameter(value).DistanceTo(point) > Tolerance.Global.EqualPoint)
				throw new Runtime.Exception("eInvalidInput");
			return value;
		}

		/// <summary>The derivative of the point by the parameter; a parameter off the curve is eInvalidInput.</summary>
		public virtual Vector3d GetFirstDerivative(double value)
		{
			double start = StartParam, end = EndParam, step = 1e-6;
			if (!(end > start) || value < start - step || value > end + step)
				throw new Runtime.Exception("eInvalidInput");
			double low = Math.Max(start, value - step), high = Math.Min(end, value + step);
			return (GetPointAtParameter(high) - GetPointAtParameter(low)) * (1 / (high - low));
		}
	}
}
