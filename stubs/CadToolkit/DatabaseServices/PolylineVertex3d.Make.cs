// Stands in for the toolkit's 3D polyline vertex (Teigha.DatabaseServices.PolylineVertex3d): made at a point, and its kind.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class PolylineVertex3d
	{
		public PolylineVertex3d(Point3d point) : this()
		{
			Position = point;
		}

		public Vertex3dType VertexType { get; set; }
	}
}
