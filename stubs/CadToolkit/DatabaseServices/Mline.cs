// Stands in for the toolkit's multiline (Teigha.DatabaseServices.Mline).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Mline : Entity
	{
		readonly List<Point3d> vertices = new List<Point3d>();

		public Mline() : base(IntPtr.Zero, true)
		{
		}

		public bool IsClosed { get; set; }
		public MlineJustification Justification { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public double Scale { get; set; } = 1;
		public ObjectId Style { get; set; }
		public bool SupressStartCaps { get; set; }
		public bool SupressEndCaps { get; set; }
		public int NumberOfVertices => vertices.Count;

		public Point3d VertexAt(int index)
		{
			return vertices[index];
		}

		internal override IEnumerable<Point3d> DefiningPoints => vertices;

		/// <summary>The vertices in the drawing file: x,y,z, split by ';'.</summary>
		[Saved]
		internal string Vertices
		{
			get => SavedAttribute.Join(vertices.Select(p => new[] { p.X, p.Y, p.Z }));
			set
			{
				vertices.Clear();
				vertices.AddRange(SavedAttribute.Split(value).Select(n => new Point3d(n[0], n[1], n[2])));
			}
		}
	}
}
