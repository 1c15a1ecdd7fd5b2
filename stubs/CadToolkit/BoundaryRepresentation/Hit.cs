// Stands in for the drawing toolkit's line-containment hit (Teigha.BoundaryRepresentation.Hit).
using Teigha.Geometry;

namespace Teigha.BoundaryRepresentation
{
	/// <summary>Where a line meets a boundary; the stand-in's empty boundaries give none.</summary>
	public sealed class Hit
	{
		internal Hit()
		{
		}

		public Point3d Point { get; }
		public bool IsBrepChanged => false;
		public bool IsNull => false;
		public ValidationLevel ValidationLevel { get; set; }
		public BrepEntity EntityHit { get; }
		public BrepEntity EntityAssociated { get; }
		public BrepEntity EntityEntered { get; }
	}
}
