// Stands in for the toolkit's lightweight polyline (Teigha.DatabaseServices.Polyline): more ways to set vertices.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Polyline
	{
		public void AddVertexAt(int index, Point2d pt)
		{
			AddVertexAt(index, pt, 0, 0, 0);
		}

		/// <summary>Keeps the first vertices when reusing them, else none.</summary>
		public void Reset(bool reuse, int vertices)
		{
			this.vertices.RemoveRange(reuse ? vertices : 0, this.vertices.Count - (reuse ? vertices : 0));
		}
	}
}
