// Stands in for the toolkit's ray (Teigha.DatabaseServices.Ray): the members its callers use beside 009's Ray.
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A half-line from BasePoint along UnitDir (kept of unit length); SecondPoint is one unit along it, and setting it turns the ray towards it. Its extents are those two points.</summary>
	public partial class Ray
	{
		Vector3d unitDir = new Vector3d(1, 0, 0);

		public Ray() : base(IntPtr.Zero, true)
		{
		}

		public Point3d BasePoint { get; set; }

		public Vector3d UnitDir
		{
			get => unitDir;
			set => unitDir = value.GetNormal();
		}

		public Point3d SecondPoint
		{
			get => BasePoint + UnitDir;
			set => UnitDir = value - BasePoint;
		}

		internal override IEnumerable<Point3d> DefiningPoints => new[] { BasePoint, SecondPoint };
	}
}
