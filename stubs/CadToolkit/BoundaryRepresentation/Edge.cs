// Stands in for the drawing toolkit's boundary edge (Teigha.BoundaryRepresentation.Edge).
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.BoundaryRepresentation
{
	/// <summary>An edge of a boundary; with no solid modelling it has no curve and no vertices.</summary>
	public class Edge : BrepEntity
	{
		public Edge(FullSubentityPath subentityPath) : base(subentityPath)
		{
		}

		public Curve3d Curve => null;
		public Vertex Vertex1 => null;
		public Vertex Vertex2 => null;
		public bool IsOrientToCurve => true;
		public System.Collections.Generic.IEnumerable<BoundaryLoop> Loops => new BoundaryLoop[0];
	}
}
