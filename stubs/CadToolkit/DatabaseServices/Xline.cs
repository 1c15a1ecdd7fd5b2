// Stands in for the toolkit's construction line (Teigha.DatabaseServices.Xline).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A line through BasePoint along UnitDir, endless both ways; SecondPoint is one unit along it. Its extents are those two points.</summary>
	public class Xline : Curve
	{
		public Xline() : base(IntPtr.Zero, true)
		{
		}

		public Point3d BasePoint { get; set; }
		public Vector3d UnitDir { get; set; } = new Vector3d(1, 0, 0);
		public Point3d SecondPoint => BasePoint + UnitDir;

		internal override IEnumerable<Point3d> DefiningPoints => new[] { BasePoint, SecondPoint };
	}
}
