// Stands in for the drawing toolkit's 3D point (Teigha.Geometry.Point3d): construction from arrays and planes, scaling, projections and its coordinates as an array.
using System;

namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz[2])
		{
		}

		/// <summary>The point at (x, y) in the plane's own axes.</summary>
		public Point3d(PlanarEntity plane, Point2d point) : this(0, 0, 0)
		{
			this = plane.PointAt(point);
		}

		public double get_Coordinate(int index)
		{
			return ToArray()[index];
		}

		/// <summary>A new array each time.</summary>
		public double[] ToArray()
		{
			return new[] { X, Y, Z };
		}

		public Point3d MultiplyBy(double factor)
		{
			return new Point3d(X * factor, Y * factor, Z * factor);
		}

		public Point3d DivideBy(double divisor)
		{
			return new Point3d(X / divisor, Y / divisor, Z / divisor);
		}

		public Point3d RotateBy(double angle, Vector3d axis, Point3d centerPoint)
		{
			return TransformBy(Matrix3d.Rotation(angle, axis, centerPoint));
		}

		public Point3d ScaleBy(double scaleFactor, Point3d centerPoint)
		{
			return TransformBy(Matrix3d.Scaling(scaleFactor, centerPoint));
		}

		public Point3d Mirror(Plane plane)
		{
			return TransformBy(Matrix3d.Mirroring(plane));
		}

		/// <summary>The foot of the perpendicular on the plane.</summary>
		public Point3d OrthoProject(Plane plane)
		{
			return this - plane.Normal * plane.SignedDistanceTo(this);
		}

		/// <summary>Where the line through the point along the direction meets the plane.</summary>
		public Point3d Project(Plane plane, Vector3d projectDirection)
		{
			double along = plane.Normal.DotProduct(projectDirection);
			if (Math.Abs(along) <= Tolerance.Global.EqualVector)
				throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
			return this - projectDirection * (plane.SignedDistanceTo(this) / along);
		}

		public static Point3d operator *(Point3d point, double factor)
		{
			return point.MultiplyBy(factor);
		}

		public static Point3d operator *(double factor, Point3d point)
		{
			return point.MultiplyBy(factor);
		}

		public static Point3d operator /(Point3d point, double divisor)
		{
			return point.DivideBy(divisor);
		}
	}
}
