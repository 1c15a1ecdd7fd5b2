// Stands in for the drawing toolkit's plane (Teigha.Geometry.Plane): a point on it and its normal.
using System;

namespace Teigha.Geometry
{
	public partial class Plane : PlanarEntity
	{
		public Plane() : this(Point3d.Origin, Vector3d.ZAxis)
		{
		}

		public Plane(Point3d origin, Vector3d normal)
		{
			PointOnPlane = origin;
			Normal = normal.GetNormal();
		}

		public Plane(Point3d origin, Vector3d uAxis, Vector3d vAxis) : this(origin, uAxis.CrossProduct(vAxis))
		{
		}

		public Plane(Point3d point1, Point3d point2, Point3d point3) : this(point1, point1.GetVectorTo(point2).CrossProduct(point1.GetVectorTo(point3)))
		{
		}

		/// <summary>The signed distance of the point from the plane, along the normal.</summary>
		public double SignedDistanceTo(Point3d point)
		{
			return Normal.DotProduct(point - PointOnPlane);
		}

		public new double DistanceTo(Point3d point)
		{
			return Math.Abs(SignedDistanceTo(point));
		}

		public void Set(Point3d origin, Vector3d normal)
		{
			PointOnPlane = origin;
			Normal = normal.GetNormal();
		}

		public override string ToString()
		{
			return "Plane " + PointOnPlane + " " + Normal;
		}
	}
}
