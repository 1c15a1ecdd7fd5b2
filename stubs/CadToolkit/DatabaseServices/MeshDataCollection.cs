// Stands in for the toolkit's faceted mesh of an object (Teigha.DatabaseServices.MeshDataCollection).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A mesh's vertices and faces, as SubDMesh.SetSubDMesh takes them.</summary>
	public class MeshDataCollection
	{
		internal MeshDataCollection(Point3dCollection vertexArray, Int32Collection faceArray)
		{
			VertexArray = vertexArray;
			FaceArray = faceArray;
		}

		public Point3dCollection VertexArray { get; }
		public Int32Collection FaceArray { get; }
	}
}
