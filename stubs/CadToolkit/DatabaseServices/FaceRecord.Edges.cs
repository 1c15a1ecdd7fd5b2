// Stands in for the drawing toolkit's face of a polyface mesh (Teigha.DatabaseServices.FaceRecord): its vertices by place, and which edges show.
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>As in the drawing file, an edge that does not show has the number of its first vertex negative.</summary>
	public partial class FaceRecord
	{
		short this[int index]
		{
			get => index == 0 ? Vertex0 : index == 1 ? Vertex1 : index == 2 ? Vertex2 : index == 3 ? Vertex3 : throw new ArgumentOutOfRangeException(nameof(index));
			set
			{
				switch (index)
				{
					case 0: Vertex0 = value; break;
					case 1: Vertex1 = value; break;
					case 2: Vertex2 = value; break;
					case 3: Vertex3 = value; break;
					default: throw new ArgumentOutOfRangeException(nameof(index));
				}
			}
		}

		/// <summary>The number (from 1) of the face's vertex at the place (0 to 3).</summary>
		public short GetVertexAt(int faceIndex)
		{
			return Math.Abs(this[faceIndex]);
		}

		/// <summary>Sets the vertex number at the place; the edge from it keeps showing or not.</summary>
		public void SetVertexAt(int faceIndex, short vertexIndex)
		{
			this[faceIndex] = (short)(this[faceIndex] < 0 ? -Math.Abs(vertexIndex) : Math.Abs(vertexIndex));
		}

		public bool IsEdgeVisibleAt(int faceIndex)
		{
			return this[faceIndex] >= 0;
		}

		public void MakeEdgeVisibleAt(int faceIndex)
		{
			this[faceIndex] = Math.Abs(this[faceIndex]);
		}

		public void MakeEdgeInvisibleAt(int faceIndex)
		{
			this[faceIndex] = (short)-Math.Abs(this[faceIndex]);
		}
	}
}
