// Stands in for the drawing toolkit's geometry collections (Teigha.Geometry): plain lists.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class Point3dCollection : Collection<Point3d>
	{
		public Point3dCollection()
		{
		}

		public Point3dCollection(Point3d[] points) : base(new List<Point3d>(points))
		{
		}

		public Point3d[] ToArray()
		{
			return new List<Point3d>(this).ToArray();
		}
	}

	public class Point2dCollection : Collection<Point2d>
	{
		public Point2dCollection()
		{
		}

		public Point2dCollection(Point2d[] points) : base(new List<Point2d>(points))
		{
		}
	}

	public class Vector3dCollection : Collection<Vector3d>
	{
		public Vector3dCollection()
		{
		}

		public Vector3dCollection(Vector3d[] vectors) : base(new List<Vector3d>(vectors))
		{
		}
	}

	public class DoubleCollection : Collection<double>
	{
		public DoubleCollection()
		{
		}

		public DoubleCollection(double[] values) : base(new List<double>(values))
		{
		}
	}

	/// <summary>A curve's knots.</summary>
	public class KnotCollection : Collection<double>
	{
		public KnotCollection()
		{
		}

		public double Tolerance { get; set; } = 1e-9;
	}
}
