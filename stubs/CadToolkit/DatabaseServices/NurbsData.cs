// Stands in for the toolkit's NURBS data of a spline (Teigha.DatabaseServices.NurbsData).
namespace Teigha.DatabaseServices
{
	public class NurbsData
	{
		internal NurbsData()
		{
		}
	}
}
