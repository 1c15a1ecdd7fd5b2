// Stands in for the drawing toolkit's plane (Teigha.Geometry.Plane): its equation, other ways to set it, and where it meets another plane.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
	public partial class Plane
	{
		/// <summary>The plane a·x + b·y + c·z + d = 0.</summary>
		public Plane(double a, double b, double c, double d) : this()
		{
			Set(a, b, c, d);
		}

		/// <summary>A, B, C (the unit normal) and D of the plane's equation Ax + By + Cz + D = 0.</summary>
		public PlaneCoefficients Coefficients => new PlaneCoefficients(Normal.X, Normal.Y, Normal.Z, -Normal.DotProduct(PointOnPlane.GetAsVector()));

		public void Set(Point3d point1, Point3d point2, Point3d point3)
		{
			Set(point1, point1.GetVectorTo(point2).CrossProduct(point1.GetVectorTo(point3)));
		}

		public void Set(Point3d origin, Vector3d uAxis, Vector3d vAxis)
		{
			Set(origin, uAxis.CrossProduct(vAxis));
		}

		/// <summary>The plane a·x + b·y + c·z + d = 0: its point nearest the origin and its normal.</summary>
		public void Set(double a, double b, double c, double d)
		{
			var normal = new Vector3d(a, b, c);
			Set(Point3d.Origin - normal * (d / normal.LengthSqrd), normal);
		}

		public double GetSignedDistanceTo(Point3d point)
		{
			return SignedDistanceTo(point);
		}

		public Line3d IntersectWith(Plane plane)
		{
			return IntersectWith(plane, Tolerance.Global);
		}

		/// <summary>The line where the planes meet; null when they are parallel.</summary>
		public Line3d IntersectWith(Plane plane, Tolerance tolerance)
		{
			Vector3d direction = Normal.CrossProduct(plane.Normal);
			if (direction.Length <= tolerance.EqualVector)
				return null;
			double d1 = Normal.DotProduct(PointOnPlane.GetAsVector()), d2 = plane.Normal.DotProduct(plane.PointOnPlane.GetAsVector());
			Vector3d point = (plane.Normal * d1 - Normal * d2).CrossProduct(direction) / direction.LengthSqrd;
			return new Line3d(Point3d.Origin + point, direction.GetNormal());
		}

		/// <summary>The piece of this plane's line through the bounded plane.</summary>
		public LineSegment3d IntersectWith(BoundedPlane plane, Tolerance tolerance)
		{
			return plane.IntersectWith(this, tolerance);
		}
	}

	public struct PlaneCoefficients
	{
		public PlaneCoefficients(double a, double b, double c, double d)
		{
			A = a;
			B = b;
			C = c;
			D = d;
		}

		public double A { get; }
		public double B { get; }
		public double C { get; }
		public double D { get; }
	}
}
