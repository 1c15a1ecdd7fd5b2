// Stands in for the toolkit's line (Teigha.DatabaseServices.Line): its parameter, the distance from its start.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Line
	{
		public override double StartParam => 0;
		public override double EndParam => Length;

		public override Point3d GetPointAtParameter(double value)
		{
			return StartPoint + Delta.GetNormal() * value;
		}

		public override double GetDistanceAtParameter(double value)
		{
			return value;
		}

		/// <summary>The distance from the start of the foot of the point on the line; a line of no length is eDegenerateGeometry, a point off the line eInvalidInput.</summary>
		public override double GetParameterAtPoint(Point3d point)
		{
			if (Delta.IsZeroLength())
				throw new Runtime.Exception("eDegenerateGeometry");
			Vector3d direction = Delta.GetNormal();
			double value = (point - StartPoint).DotProduct(direction);
			double tolerance = Tolerance.Global.EqualPoint;
			if (value < -tolerance || value > Length + tolerance || GetPointAtParameter(value).DistanceTo(point) > tolerance)
				throw new Runtime.Exception("eInvalidInput");
			return value;
		}
	}
}
