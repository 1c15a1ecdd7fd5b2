// Stands in for the drawing toolkit's 2D curve (Teigha.Geometry.Curve2d): whether a point lies on it.
namespace Teigha.Geometry
{
	public abstract partial class Curve2d
	{
		public bool IsOn(Point2d point)
		{
			return IsOn(point, out _, Tolerance.Global);
		}

		public bool IsOn(Point2d point, Tolerance tolerance)
		{
			return IsOn(point, out _, tolerance);
		}

		public bool IsOn(Point2d point, out double parameter)
		{
			return IsOn(point, out parameter, Tolerance.Global);
		}

		/// <summary>Whether the curve's nearest point to the given one is within the tolerance; its parameter is handed back.</summary>
		public bool IsOn(Point2d point, out double parameter, Tolerance tolerance)
		{
			parameter = GetParameterOf(point);
			return PointAt(parameter).DistanceTo(point) <= tolerance.EqualPoint;
		}
	}
}
