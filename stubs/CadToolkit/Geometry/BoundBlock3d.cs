// Stands in for the drawing toolkit's 3D bounding box (Teigha.Geometry.BoundBlock3d).
namespace Teigha.Geometry
{
	/// <summary>The box that holds the points given to it; empty until the first.</summary>
	public partial class BoundBlock3d : Entity3d
	{
		bool empty = true;

		public Point3d GetMinimumPoint()
		{
			return Minimum;
		}

		public Point3d GetMaximumPoint()
		{
			return Maximum;
		}

		Point3d Minimum { get; set; }
		Point3d Maximum { get; set; }

		public BoundBlock3d Extend(Point3d point)
		{
			if (empty)
			{
				Minimum = Maximum = point;
				empty = false;
			}
			else
			{
				Minimum = new Point3d(System.Math.Min(Minimum.X, point.X), System.Math.Min(Minimum.Y, point.Y), System.Math.Min(Minimum.Z, point.Z));
				Maximum = new Point3d(System.Math.Max(Maximum.X, point.X), System.Math.Max(Maximum.Y, point.Y), System.Math.Max(Maximum.Z, point.Z));
			}
			return this;
		}

		public override string ToString()
		{
			return empty ? "(empty)" : Minimum + " - " + Maximum;
		}
	}
}
