// Stands in for the toolkit's multileader (Teigha.DatabaseServices.MLeader): its leaders and their lines, its style and scale.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Leaders and their lines are numbered as they are added (each line knows its leader); a line
	/// is its vertices, first to last.
	/// </summary>
	public partial class MLeader
	{
		readonly List<int> leaders = new List<int>();
		readonly List<(int Leader, List<Point3d> Vertices)> lines = new List<(int, List<Point3d>)>();
		readonly Dictionary<LeaderDirectionType, TextAttachmentType> attachments = new Dictionary<LeaderDirectionType, TextAttachmentType>();

		public int LeaderCount => leaders.Count;
		public int LeaderLineCount => lines.Count;

		public ObjectId MLeaderStyle { get; set; }
		public double Scale { get; set; } = 1;

		/// <summary>The record of the text style named by the text, in the multileader's drawing (Null when none).</summary>
		public ObjectId TextStyleId
		{
			get => TextStyles.Find(Database, TextStyleName);
			set => TextStyleName = TextStyles.Name(value) ?? TextStyleName;
		}

		public string TextStyleName { get; set; } = "Standard";

		public int AddLeader()
		{
			leaders.Add(leaders.Count);
			return leaders.Count - 1;
		}

		/// <summary>A new line of the leader.</summary>
		public int AddLeaderLine(int leaderIndex)
		{
			lines.Add((leaderIndex, new List<Point3d>()));
			return lines.Count - 1;
		}

		/// <summary>A new line, of a new leader, from the point.</summary>
		public int AddLeaderLine(Point3d point)
		{
			int line = AddLeaderLine(AddLeader());
			lines[line].Vertices.Add(point);
			return line;
		}

		public void AddFirstVertex(int leaderLineIndex, Point3d point)
		{
			lines[leaderLineIndex].Vertices.Insert(0, point);
		}

		public void AddLastVertex(int leaderLineIndex, Point3d point)
		{
			lines[leaderLineIndex].Vertices.Add(point);
		}

		/// <summary>Adds the multileader to the drawing's model space.</summary>
		public void PostMLeaderToDb(Database database)
		{
			var blocks = (BlockTable)database.Find(database.BlockTableId);
			((BlockTableRecord)database.Find(blocks[BlockTableRecord.ModelSpace])).AppendEntity(this);
		}

		public void SetTextAttachmentType(TextAttachmentType type, LeaderDirectionType leaderDirection)
		{
			attachments[leaderDirection] = type;
		}

		/// <summary>The attachment set for leaders of the direction; else the multileader's own.</summary>
		public TextAttachmentType GetTextAttachmentType(LeaderDirectionType leaderDirection)
		{
			return attachments.TryGetValue(leaderDirection, out TextAttachmentType type) ? type : TextAttachmentType;
		}

		/// <summary>Takes the style's settings that the multileader has too.</summary>
		public void SetFromStyle()
		{
			if (MLeaderStyle.IsNull)
				return;
			var style = (MLeaderStyle)MLeaderStyle.Database.Find(MLeaderStyle);
			ContentType = style.ContentType;
			LeaderLineType = style.LeaderLineType;
			ArrowSize = style.ArrowSize;
			EnableLanding = style.EnableLanding;
			DoglegLength = style.DoglegLength;
			TextAngleType = style.TextAngleType;
			TextHeight = style.TextHeight;
			TextColor = style.TextColor;
		}

		internal IEnumerable<Point3d> LeaderPoints => lines.SelectMany(l => l.Vertices);
	}
}
