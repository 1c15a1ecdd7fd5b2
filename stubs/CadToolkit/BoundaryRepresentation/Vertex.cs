// Stands in for the drawing toolkit's boundary vertex (Teigha.BoundaryRepresentation.Vertex).
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.BoundaryRepresentation
{
	public class Vertex : BrepEntity
	{
		public Vertex(FullSubentityPath subentityPath) : base(subentityPath)
		{
		}

		public Point3d Point { get; }
		public System.Collections.Generic.IEnumerable<Edge> Edges => new Edge[0];
	}
}
