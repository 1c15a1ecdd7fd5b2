// Stands in for the drawing toolkit's loft normal settings (Teigha.DatabaseServices.LoftOptionsNormalOption).
namespace Teigha.DatabaseServices
{
	public enum LoftOptionsNormalOption
	{
		AllNormal
	}
}
