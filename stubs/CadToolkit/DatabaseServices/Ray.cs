// Stands in for the toolkit's ray (Teigha.DatabaseServices.Ray): the members its callers use beside 009's Ray.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A half-line from BasePoint along UnitDir; SecondPoint is one unit along it. Its extents are those two points.</summary>
	public partial class Ray
	{
		public Ray() : base(IntPtr.Zero, true)
		{
		}

		public Point3d BasePoint { get; set; }
		public Vector3d UnitDir { get; set; } = new Vector3d(1, 0, 0);
		public Point3d SecondPoint => BasePoint + UnitDir;

		internal override IEnumerable<Point3d> DefiningPoints => new[] { BasePoint, SecondPoint };
	}
}
