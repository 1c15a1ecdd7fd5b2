// Stands in for the toolkit's 3D polyline vertex kinds (Teigha.DatabaseServices.Vertex3dType).
namespace Teigha.DatabaseServices
{
	public enum Vertex3dType
	{
		SimpleVertex,
		ControlVertex,
		FitVertex
	}
}
