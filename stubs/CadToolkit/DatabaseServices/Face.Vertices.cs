// Stands in for the toolkit's 3D face (Teigha.DatabaseServices.Face): its corners one by one and the visibility of its edges.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Edge i runs from corner i to the next corner.</summary>
	public partial class Face
	{
		public Face(Point3d pt0, Point3d pt1, Point3d pt2, Point3d pt3, bool edge1visible, bool edge2visible, bool edge3visible, bool edge4visible) : this()
		{
			new[] { pt0, pt1, pt2, pt3 }.CopyTo(vertices, 0);
			bool[] visible = { edge1visible, edge2visible, edge3visible, edge4visible };
			for (short i = 0; i < 4; i++)
				if (!visible[i])
					MakeEdgeInvisibleAt(i);
		}

		/// <summary>A triangle: its fourth corner is its third.</summary>
		public Face(Point3d pt0, Point3d pt1, Point3d pt2, bool edge1visible, bool edge2visible, bool edge3visible, bool edge4visible)
			: this(pt0, pt1, pt2, pt2, edge1visible, edge2visible, edge3visible, edge4visible)
		{
		}

		/// <summary>The hidden edges in the drawing file, one bit each.</summary>
		[Saved]
		internal int InvisibleEdges { get; set; }

		public Point3d GetVertexAt(short index)
		{
			return vertices[index];
		}

		public void SetVertexAt(short index, Point3d point)
		{
			vertices[index] = point;
		}

		public bool IsEdgeVisibleAt(short index)
		{
			return (InvisibleEdges & 1 << index) == 0;
		}

		public void MakeEdgeVisibleAt(short index)
		{
			InvisibleEdges &= ~(1 << index);
		}

		public void MakeEdgeInvisibleAt(short index)
		{
			InvisibleEdges |= 1 << index;
		}
	}
}
