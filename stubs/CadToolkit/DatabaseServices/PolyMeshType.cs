// Stands in for the toolkit's polygon mesh kinds (Teigha.DatabaseServices.PolyMeshType).
namespace Teigha.DatabaseServices
{
	public enum PolyMeshType
	{
		SimpleMesh
	}
}
