// Stands in for the toolkit's text fragment (Teigha.DatabaseServices.MTextFragment): a run of text in one format, beside 015's MTextFragment.cs.
using System;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A run of a multiline text's contents with one set of format codes. The stand-in does not lay
	/// text out: a fragment lies at its text's location, and its extents and over- and underline
	/// points are empty.
	/// </summary>
	public sealed partial class MTextFragment
	{
		public string Text { get; internal set; } = "";
		public Point3d Location { get; internal set; }
		public Vector3d Normal { get; internal set; }
		public Vector3d Direction { get; internal set; }
		public Color Color { get; internal set; }
		public string TrueTypeFont { get; internal set; } = "";
		public string ShxFont { get; internal set; } = "";
		public string BigFont { get; internal set; } = "";
		public bool Bold { get; internal set; }
		public bool Italic { get; internal set; }
		public bool Underlined { get; internal set; }
		public bool Overlined { get; internal set; }
		public double CapsHeight { get; internal set; }
		public double WidthFactor { get; internal set; } = 1;
		public double ObliqueAngle { get; internal set; }
		public double TrackingFactor { get; internal set; } = 1;
		public string StackTop { get; internal set; } = "";
		public string StackBottom { get; internal set; } = "";
		public bool LineBreak { get; internal set; }
		public bool NewParagraph { get; internal set; }
		public Point3dCollection Extents => new Point3dCollection();

		public Point3dCollection GetOverLinePoints()
		{
			return new Point3dCollection();
		}

		public Point3dCollection GetUnderLinePoints()
		{
			return new Point3dCollection();
		}

		internal MTextFragment Clone()
		{
			return (MTextFragment)MemberwiseClone();
		}
	}
}
