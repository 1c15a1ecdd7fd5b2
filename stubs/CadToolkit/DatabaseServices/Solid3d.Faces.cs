// Stands in for the drawing toolkit's 3D solid (Teigha.DatabaseServices.Solid3d): shelling, face edits,
// slicing by a surface, exploding and projections, which need its body and are not rebuilt (see Solid3d.cs).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Solid3d
	{
		public void ShellBody(SubentityId[] faceSubentityIds, double offsetDistance)
		{
		}

		public void ExtrudeFaces(SubentityId[] faceSubentityIds, double height, double taper)
		{
		}

		public void ExtrudeFacesAlongPath(SubentityId[] faceSubentityIds, Curve path)
		{
		}

		/// <summary>A face of a solid with no body: a region with no body.</summary>
		public Entity CopyFace(SubentityId faceSubentityId)
		{
			return new Region();
		}

		/// <summary>The part on the other side of the surface, kept when getNegHalfToo; a solid with no body has no parts, so it is an empty solid.</summary>
		public Solid3d Slice(Surface surface, bool getNegHalfToo)
		{
			return getNegHalfToo ? new Solid3d() : null;
		}

		/// <summary>A solid with no body breaks into nothing.</summary>
		public void Explode(DBObjectCollection entitySet)
		{
		}

		public DBObjectCollection ProjectOnToSolid(Entity entity, Vector3d projectionDirection)
		{
			return new DBObjectCollection();
		}
	}
}
