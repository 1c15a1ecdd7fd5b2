// Stands in for the toolkit's arc length dimension (Teigha.DatabaseServices.ArcDimension).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures the length of the arc about CenterPoint from XLine1Point counter-clockwise to XLine2Point.</summary>
	public class ArcDimension : Dimension
	{
		public ArcDimension()
		{
		}

		public ArcDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimensionText, ObjectId dimensionStyle)
		{
			CenterPoint = centerPoint;
			XLine1Point = xLine1Point;
			XLine2Point = xLine2Point;
			ArcPoint = arcPoint;
			DimensionText = dimensionText;
			DimensionStyle = dimensionStyle;
		}

		public Point3d CenterPoint { get; set; }
		public Point3d XLine1Point { get; set; }
		public Point3d XLine2Point { get; set; }
		public Point3d ArcPoint { get; set; }

		public override double Measurement
		{
			get
			{
				Vector3d start = XLine1Point - CenterPoint, end = XLine2Point - CenterPoint;
				double sweep = Math.Atan2(end.Y, end.X) - Math.Atan2(start.Y, start.X);
				return start.Length * (sweep <= 0 ? sweep + 2 * Math.PI : sweep);
			}
		}

		public override void TransformBy(Matrix3d transform)
		{
			CenterPoint = CenterPoint.TransformBy(transform);
			XLine1Point = XLine1Point.TransformBy(transform);
			XLine2Point = XLine2Point.TransformBy(transform);
			ArcPoint = ArcPoint.TransformBy(transform);
		}
	}
}
