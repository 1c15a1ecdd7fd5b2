// Stands in for the toolkit's multileader (Teigha.DatabaseServices.MLeader): its leader lines' vertices and its block content with attribute values, beside MLeader.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Leader lines (each from its first vertex, the arrow, to its last), saved in the drawing file, and a block placed at BlockPosition, with the values of its attributes.</summary>
	public partial class MLeader
	{
		readonly Dictionary<long, string> attributes = new Dictionary<long, string>();

		public ObjectId BlockContentId { get; set; }

		public void SetLastVertex(int leaderLineIndex, Point3d point)
		{
			List<Point3d> line = lines[leaderLineIndex].Vertices;
			line[line.Count - 1] = point;
		}

		public Point3d GetFirstVertex(int leaderLineIndex)
		{
			return lines[leaderLineIndex].Vertices[0];
		}

		public Point3d GetLastVertex(int leaderLineIndex)
		{
			return lines[leaderLineIndex].Vertices.Last();
		}

		/// <summary>Sets the value of the block attribute that the definition stands for.</summary>
		public void SetBlockAttribute(ObjectId attDefId, AttributeReference attRef)
		{
			attributes[attDefId.Handle.Value] = attRef.TextString;
		}

		/// <summary>The attribute of the definition as placed with the block, with its value (the definition's own text until one is set).</summary>
		public AttributeReference GetBlockAttribute(ObjectId attDefId)
		{
			var definition = (AttributeDefinition)attDefId.Open(OpenMode.ForRead);
			var attribute = new AttributeReference();
			attribute.SetAttributeFromBlock(definition, Matrix3d.Displacement(BlockPosition.GetAsVector()));
			if (attributes.TryGetValue(attDefId.Handle.Value, out string text))
				attribute.TextString = text;
			return attribute;
		}

		/// <summary>The leader lines in the drawing file: each as its leader's number, ':', then x,y,z per vertex split by ';'; lines split by '|'.</summary>
		[Saved]
		internal string LeaderLines
		{
			get => lines.Count == 0 ? null : String.Join("|", lines.Select(line => line.Leader + ":" + SavedAttribute.Join(line.Vertices.Select(p => new[] { p.X, p.Y, p.Z }))));
			set
			{
				leaders.Clear();
				lines.Clear();
				foreach (string line in value.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int colon = line.IndexOf(':'), leader = Int32.Parse(line.Substring(0, colon), System.Globalization.CultureInfo.InvariantCulture);
					while (leaders.Count <= leader)
						leaders.Add(leaders.Count);
					lines.Add((leader, SavedAttribute.Split(line.Substring(colon + 1)).Select(n => new Point3d(n[0], n[1], n[2])).ToList()));
				}
			}
		}

		/// <summary>The attribute values in the drawing file: definition handle=value, one a line.</summary>
		[Saved]
		internal string BlockAttributes
		{
			get => attributes.Count == 0 ? null : String.Join("\n", attributes.Select(a => a.Key.ToString("X") + "=" + a.Value));
			set
			{
				attributes.Clear();
				foreach (string line in value.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int equals = line.IndexOf('=');
					attributes[Convert.ToInt64(line.Substring(0, equals), 16)] = line.Substring(equals + 1);
				}
			}
		}
	}
}
