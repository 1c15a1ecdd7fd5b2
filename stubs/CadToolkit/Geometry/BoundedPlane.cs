// Stands in for the drawing toolkit's bounded plane (Teigha.Geometry.BoundedPlane): a parallelogram.
using System.Collections.Generic;

namespace Teigha.Geometry
{
	/// <summary>The parallelogram from the origin along its two sides.</summary>
	public class BoundedPlane : PlanarEntity
	{
		readonly Point3d[] corners;

		/// <summary>The parallelogram with corners at the origin, the second point and the third point.</summary>
		public BoundedPlane(Point3d origin, Point3d point1, Point3d point2)
		{
			PointOnPlane = origin;
			Normal = origin.GetVectorTo(point1).CrossProduct(origin.GetVectorTo(point2)).GetNormal();
			corners = new[] { origin, point1, point1 + (point2 - origin), point2 };
		}

		/// <summary>
		/// The piece of the line where the planes meet that lies in the parallelogram: from the first to the
		/// last point where the plane crosses the sides, walking round them from the origin; null when none.
		/// </summary>
		public LineSegment3d IntersectWith(Plane plane, Tolerance tolerance)
		{
			var crossings = new List<Point3d>();
			for (int i = 0; i < 4; i++)
			{
				Point3d a = corners[i], b = corners[(i + 1) % 4];
				double da = plane.SignedDistanceTo(a), db = plane.SignedDistanceTo(b);
				if (System.Math.Abs(da) <= tolerance.EqualPoint)
					crossings.Add(a);
				else if (System.Math.Abs(db) > tolerance.EqualPoint && da * db < 0)
					crossings.Add(a + (b - a) * (da / (da - db)));
			}
			if (crossings.Count < 2 || crossings[0].IsEqualTo(crossings[crossings.Count - 1]))
				return null;
			return new LineSegment3d(crossings[0], crossings[crossings.Count - 1]);
		}
	}
}
