// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): subentities under a graphics marker, through nested block references.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		/// <summary>The faces, edges or vertices drawn under a graphics marker; nothing is drawn in the stand-in and its bodies have none, so there are none.</summary>
		public FullSubentityPath[] GetSubentityPathsAtGraphicsMarker(SubentityType type, long graphicsSystemMarker, Point3d pickPoint, Matrix3d viewTransform, int numInserts, ObjectId[] entityAndInsertStack)
		{
			return new FullSubentityPath[0];
		}
	}
}
