// Stands in for the toolkit's OLE frame (Teigha.DatabaseServices.Ole2Frame).
using System;
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class Ole2Frame : Entity
	{
		public Ole2Frame() : base(IntPtr.Zero, true)
		{
		}

		public Rectangle3d Position3d { get; set; }
		public Point3d Location { get; set; }
		public Point2d Position2d { get; set; }
		public double Rotation { get; set; }
		public double WcsWidth { get; set; }
		public double WcsHeight { get; set; }
		public double ScaleWidth { get; set; } = 100;
		public double ScaleHeight { get; set; } = 100;
		public int HimetricWidth { get; set; }
		public int HimetricHeight { get; set; }
		public bool LockAspect { get; set; }
		public bool IsLinked { get; set; }
		public string LinkName { get; set; } = "";
		public string LinkPath { get; set; } = "";
		public string UserType { get; set; } = "";
		public int Type { get; set; }
		public int DrawAspect { get; set; }
		public int OutputQuality { get; set; }
		public int AutoOutputQuality { get; set; }

		/// <summary>The stand-in cannot run OLE servers, so a frame holds no live object.</summary>
		public object OleObject => null;

		/// <summary>Embedding a document needs the system's OLE servers, which the stand-in has none of: no document loads.</summary>
		public bool CreateFromFile(string fileName)
		{
			return false;
		}

		internal override IEnumerable<Point3d> DefiningPoints => new[] { Location };
	}
}
