// Stands in for the drawing toolkit's 2D point list (Teigha.Geometry.Point2dCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class Point2dCollection : Collection<Point2d>
	{
		public Point2dCollection()
		{
		}

		public Point2dCollection(Point2d[] points) : base(new List<Point2d>(points))
		{
		}
	}
}
