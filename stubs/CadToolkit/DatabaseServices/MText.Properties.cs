// Stands in for the toolkit's multiline text (Teigha.DatabaseServices.MText): the members Compare reads beside 015's MText and MText.Text.cs.
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Text in a box at Location. The stand-in has no fonts, so the text is not laid out: its actual
	/// size is the box as set (Width, and Height or else the text height), its ascent the text height
	/// and its descent 0; its extents are its location.
	/// </summary>
	public partial class MText
	{
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public Vector3d Direction { get; set; } = new Vector3d(1, 0, 0);
		public double Rotation { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public string TextStyleName { get; set; } = "Standard";
		public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;
		public FlowDirection FlowDirection { get; set; }
		public double LineSpacingFactor { get; set; } = 1;
		public LineSpacingStyle LineSpacingStyle { get; set; }
		public bool BackgroundFill { get; set; }
		public Color BackgroundFillColor { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
		public double BackgroundScaleFactor { get; set; } = 1.5;
		public Transparency BackgroundTransparency { get; set; }
		public ColumnType ColumnType { get; set; }
		public int ColumnCount { get; set; }
		public bool ColumnAutoHeight { get; set; }
		public bool ColumnFlowReversed { get; set; }
		public double ColumnGutterWidth { get; set; }
		public double ColumnWidth { get; set; }

		/// <summary>The distance between baselines: five thirds of the text height, by the spacing factor; setting it sets the factor (once there is a text height).</summary>
		public double LineSpaceDistance
		{
			get => TextHeight * 5 / 3 * LineSpacingFactor;
			set
			{
				if (TextHeight > 0)
					LineSpacingFactor = value / (TextHeight * 5 / 3);
			}
		}

		public double ActualWidth => Width;
		public double ActualHeight => Height != 0 ? Height : TextHeight;
		public double Ascent => TextHeight;
		public double Descent => 0;

		internal override IEnumerable<Point3d> DefiningPoints => new[] { Location };
	}
}
