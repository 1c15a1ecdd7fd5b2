// Stands in for the drawing toolkit's boundary loop of a face (Teigha.BoundaryRepresentation.BoundaryLoop).
using Teigha.DatabaseServices;

namespace Teigha.BoundaryRepresentation
{
	public class BoundaryLoop : BrepEntity
	{
		public BoundaryLoop(FullSubentityPath subentityPath) : base(subentityPath)
		{
		}

		public LoopType LoopType => LoopType.Unclassified;
		public Face Face => null;
		public LoopEdgeCollection Edges => new LoopEdgeCollection();
	}
}
