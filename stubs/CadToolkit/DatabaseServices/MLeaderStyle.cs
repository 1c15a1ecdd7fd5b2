// Stands in for the toolkit's multileader style (Teigha.DatabaseServices.MLeaderStyle).
using System;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	/// <summary>A multileader style: its settings, kept as set; posted, it is in the drawing's multileader styles under its name.</summary>
	public class MLeaderStyle : DBObject
	{
		public MLeaderStyle() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; }
		public double Scale { get; set; } = 1;
		public ObjectId ArrowSymbolId { get; set; }
		public double ArrowSize { get; set; }
		public ContentType ContentType { get; set; } = ContentType.MTextContent;
		public double DoglegLength { get; set; }
		public DrawLeaderOrderType DrawLeaderOrderType { get; set; }
		public DrawMLeaderOrderType DrawMLeaderOrderType { get; set; }
		public bool EnableLanding { get; set; }
		public AngleConstraint FirstSegmentAngleConstraint { get; set; }
		public int MaxLeaderSegmentsPoints { get; set; }
		public LeaderType LeaderLineType { get; set; } = LeaderType.StraightLeader;
		public AngleConstraint SecondSegmentAngleConstraint { get; set; }
		public bool TextAlignAlwaysLeft { get; set; }
		public TextAngleType TextAngleType { get; set; }
		public double TextHeight { get; set; }
		public Color TextColor { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);

		/// <summary>Puts the style in the drawing's multileader styles under the name.</summary>
		public ObjectId PostMLeaderStyleToDb(Database database, string styleName)
		{
			return ((DBDictionary)database.Find(database.MLeaderStyleDictionaryId)).SetAt(styleName, this);
		}
	}
}
