// Stands in for the drawing toolkit's 3D line segment (Teigha.Geometry.LineSegment3d): made from a point and a vector, points along it, and its bisector.
namespace Teigha.Geometry
{
	public partial class LineSegment3d
	{
		/// <summary>From the point to the point plus the vector.</summary>
		public LineSegment3d(Point3d point, Vector3d vector) : base(point, vector)
		{
		}

		public void Set(Point3d point, Vector3d vector)
		{
			SetLine(point, vector);
		}

		/// <summary>The point start + t * (end - start).</summary>
		public Point3d BaryComb(double blendCoefficient)
		{
			return PointAt(blendCoefficient);
		}

		/// <summary>The plane through the midpoint, square to the segment.</summary>
		public Plane GetBisector()
		{
			return new Plane(MidPoint, Direction);
		}
	}
}
