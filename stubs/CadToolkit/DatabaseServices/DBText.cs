// Stands in for the toolkit's text (Teigha.DatabaseServices.DBText): the members its callers use beside Entities.cs.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A line of text; it is not measured (the stand-in has no fonts), so its extents are its insertion and alignment points.</summary>
	public partial class DBText
	{
		public Point3d AlignmentPoint { get; set; }
		public TextHorizontalMode HorizontalMode { get; set; }
		public TextVerticalMode VerticalMode { get; set; }
		public AttachmentPoint Justify { get; set; }
		public bool IsMirroredInX { get; set; }
		public bool IsMirroredInY { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public double Oblique { get; set; }
		public string TextStyleName { get; set; } = "Standard";
		public double Thickness { get; set; }
		public double WidthFactor { get; set; } = 1;

		/// <summary>Left and baseline alignment, the one that needs no alignment point.</summary>
		public bool IsDefaultAlignment => HorizontalMode == TextHorizontalMode.TextLeft && VerticalMode == TextVerticalMode.TextBase;

		internal override IEnumerable<Point3d> DefiningPoints => IsDefaultAlignment ? new[] { Position } : new[] { Position, AlignmentPoint };
	}
}
