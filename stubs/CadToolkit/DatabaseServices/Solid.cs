// Stands in for the drawing toolkit's 2D solid (Teigha.DatabaseServices.Solid): a filled shape of three or four corners.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Corners 0 to 3 in the plane of Normal, drawn Thickness high; three corners given make the fourth the same as the third.</summary>
	public class Solid : Entity
	{
		readonly Point3d[] corners = new Point3d[4];

		public Solid() : base(IntPtr.Zero, true)
		{
			Normal = Vector3d.ZAxis;
		}

		public Solid(Point3d point0, Point3d point1, Point3d point2, Point3d point3) : this()
		{
			corners[0] = point0;
			corners[1] = point1;
			corners[2] = point2;
			corners[3] = point3;
		}

		public Solid(Point3d point0, Point3d point1, Point3d point2) : this(point0, point1, point2, point2)
		{
		}

		public Vector3d Normal { get; set; }
		public double Thickness { get; set; }

		/// <summary>The corners in the drawing file: x,y,z, split by ';'.</summary>
		[Saved]
		internal string Corners
		{
			get => SavedAttribute.Join(corners.Select(p => new[] { p.X, p.Y, p.Z }));
			set => SavedAttribute.Split(value).Select(n => new Point3d(n[0], n[1], n[2])).ToArray().CopyTo(corners, 0);
		}

		public Point3d GetPointAt(int index)
		{
			return corners[index];
		}

		public void SetPointAt(int index, Point3d point)
		{
			corners[index] = point;
		}

		internal override IEnumerable<Point3d> DefiningPoints => corners;
	}
}
