// Stands in for the toolkit's multileader (Teigha.DatabaseServices.MLeader).
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class MLeader : Entity
	{
		public MLeader() : base(IntPtr.Zero, true)
		{
		}

		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public ContentType ContentType { get; set; } = ContentType.MTextContent;
		public LeaderType LeaderLineType { get; set; } = LeaderType.StraightLeader;
		public Color LeaderLineColor { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public LineWeight LeaderLineWeight { get; set; } = LineWeight.ByBlock;
		public double ArrowSize { get; set; } = 0.18;
		public bool EnableLanding { get; set; } = true;
		public bool EnableDogleg { get; set; } = true;
		public double DoglegLength { get; set; } = 0.36;
		public double LandingGap { get; set; } = 0.09;
		public bool ExtendLeaderToText { get; set; }
		public bool EnableAnnotationScale { get; set; }
		public bool EnableFrameText { get; set; }
		public Point3d TextLocation { get; set; }
		public double TextHeight { get; set; } = 0.18;
		public Color TextColor { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public TextAlignmentType TextAlignmentType { get; set; }
		public TextAngleType TextAngleType { get; set; }
		public TextAttachmentType TextAttachmentType { get; set; }
		public TextAttachmentDirection TextAttachmentDirection { get; set; }
		public Point3d ToleranceLocation { get; set; }
		public BlockConnectionType BlockConnectionType { get; set; }
		public Color BlockColor { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
		public Point3d BlockPosition { get; set; }
		public double BlockRotation { get; set; }
		public Scale3d BlockScale { get; set; } = new Scale3d(1, 1, 1);


		/// <summary>The text content, as a new multiline text at TextLocation.</summary>
		public MText MText
		{
			get => new MText { Contents = TextContents, Location = TextLocation, TextHeight = TextHeight };
			// Only the contents and location are kept, so the given text's height and other
			// settings are dropped; the toolkit's multileader takes the text content as given.
			set
			{
				TextContents = value.Contents;
				TextLocation = value.Location;
			}
		}

		internal override IEnumerable<Point3d> DefiningPoints => new[] { ContentType == ContentType.BlockContent ? BlockPosition : TextLocation };

		[Saved]
		internal string TextContents { get; set; } = "";
	}
}
