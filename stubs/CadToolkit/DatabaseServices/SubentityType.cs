// Stands in for the drawing toolkit's kinds of subentity (Teigha.DatabaseServices.SubentityType).
namespace Teigha.DatabaseServices
{
	public enum SubentityType
	{
		Null,
		Face,
		Edge,
		Vertex,
		Class
	}
}
