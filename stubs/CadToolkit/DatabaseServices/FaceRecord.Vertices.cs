// Stands in for the drawing toolkit's face of a polyface mesh (Teigha.DatabaseServices.FaceRecord): its vertex numbers by place.
namespace Teigha.DatabaseServices
{
	public partial class FaceRecord
	{
		public short GetVertexAt(int faceVertexIndex)
		{
			return new[] { Vertex0, Vertex1, Vertex2, Vertex3 }[faceVertexIndex];
		}
	}
}
