// Stands in for the drawing toolkit's NURBS surface entity (Teigha.DatabaseServices.NurbSurface).
namespace Teigha.DatabaseServices
{
	public class NurbSurface : Surface
	{
	}
}
