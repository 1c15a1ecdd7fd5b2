// Stands in for the drawing toolkit's point list (Teigha.Geometry.Point3dCollection).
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
}
