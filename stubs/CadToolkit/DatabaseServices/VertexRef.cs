// Stands in for the toolkit's reference to a point (Teigha.DatabaseServices.VertexRef).
namespace Teigha.DatabaseServices
{
	public class VertexRef
	{
		public VertexRef(Geometry.Point3d point)
		{
			Point = point;
		}

		public Geometry.Point3d Point { get; }
	}
}
