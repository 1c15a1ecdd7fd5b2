// Stands in for the toolkit's settings for faceting an object into a mesh (Teigha.DatabaseServices.MeshFaceterData).
namespace Teigha.DatabaseServices
{
	/// <summary>How finely to facet; the stand-in facets nothing (see SubDMesh.GetObjectMesh).</summary>
	public class MeshFaceterData
	{
		public MeshFaceterData(double surfaceDeviation, double normalDeviation, double aspectRatio, double edgeLength, int gridLines, int minimumLevel, int maximumLevel, int meshType)
		{
		}
	}
}
