// Stands in for the toolkit's multi-polygon (Teigha.DatabaseServices.MPolygon).
using System;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A hatched area of several loops; like Hatch, the stand-in keeps its pattern settings, not its loops or its inner hatch.</summary>
	public class MPolygon : Entity
	{
		public MPolygon() : base(IntPtr.Zero, true)
		{
		}

		public string PatternName { get; set; } = "SOLID";
		public HatchPatternType PatternType { get; set; } = HatchPatternType.PreDefined;
		public double PatternAngle { get; set; }
		public double PatternScale { get; set; } = 1;
		public double PatternSpace { get; set; } = 1;
		public bool PatternDouble { get; set; }
		public Color PatternColor { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);
		public double Elevation { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Vector3d OffsetVector { get; set; }
		public int NumMPolygonLoops => 0;
		public int NumPatternDefinitions => 0;
		public double Area => 0;
		public Hatch Hatch => null;
	}
}
