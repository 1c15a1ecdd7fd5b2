// Stands in for the drawing toolkit's 2D bounding box (Teigha.Geometry.BoundBlock2d).
using System;

namespace Teigha.Geometry
{
	/// <summary>The box that holds the points given to it; empty until the first.</summary>
	public class BoundBlock2d : Entity2d
	{
		bool empty = true;
		Point2d minimum, maximum;

		public BoundBlock2d Extend(Point2d point)
		{
			if (empty)
			{
				minimum = maximum = point;
				empty = false;
			}
			else
			{
				minimum = new Point2d(Math.Min(minimum.X, point.X), Math.Min(minimum.Y, point.Y));
				maximum = new Point2d(Math.Max(maximum.X, point.X), Math.Max(maximum.Y, point.Y));
			}
			return this;
		}

		public override string ToString()
		{
			return empty ? "(empty)" : minimum + " - " + maximum;
		}
	}
}
