// Stands in for the drawing toolkit's 3D solid (Teigha.DatabaseServices.Solid3d): extruding along a path, slicing and sections (not rebuilt, see Solid3d.cs).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Solid3d
	{
		public void ExtrudeAlongPath(Region region, Curve path, double taperAngle)
		{
		}

		/// <summary>The part on the other side of the plane, kept when getNegHalfToo; the stand-in's solids have no body to cut, so it is an empty solid.</summary>
		public Solid3d Slice(Plane plane, bool getNegHalfToo)
		{
			return getNegHalfToo ? new Solid3d() : null;
		}

		/// <summary>The region where the plane cuts the solid; the stand-in's solids have no body, so it is an empty region.</summary>
		public Region GetSection(Plane plane)
		{
			return new Region();
		}
	}
}
