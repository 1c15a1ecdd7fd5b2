// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): moving its grips by index.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>Moves grips; the stand-in's entities keep their shape under their own grips (grip editing is not rebuilt).</summary>
		public void MoveGripPointsAt(IntegerCollection indices, Vector3d offset)
		{
		}
	}
}
