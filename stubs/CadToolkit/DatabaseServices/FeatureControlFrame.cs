// Stands in for the toolkit's geometric tolerance (Teigha.DatabaseServices.FeatureControlFrame).
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class FeatureControlFrame : Entity
	{
		public FeatureControlFrame() : base(IntPtr.Zero, true)
		{
		}

		public string Text { get; set; } = "";
		public Point3d Location { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Vector3d Direction { get; set; } = new Vector3d(1, 0, 0);
		public string DimensionStyleName { get; set; } = "Standard";
		public string TextStyleName { get; set; } = "Standard";
		public ObjectId Dimtxsty { get; set; }
		public Color Dimclrd { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public Color Dimclrt { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public double Dimgap { get; set; } = 0.09;
		public double Dimscale { get; set; } = 1;
		public double Dimtxt { get; set; } = 0.18;

		internal override IEnumerable<Point3d> DefiningPoints => new[] { Location };
	}
}
