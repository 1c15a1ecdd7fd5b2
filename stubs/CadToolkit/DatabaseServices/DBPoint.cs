// Stands in for the toolkit's point entity (Teigha.DatabaseServices.DBPoint).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class DBPoint : Entity
	{
		public DBPoint() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Position { get; set; }

		internal override IEnumerable<Point3d> DefiningPoints => new[] { Position };
	}
}
