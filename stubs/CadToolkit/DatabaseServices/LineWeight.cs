// Stands in for the drawing toolkit's line weights (Teigha.DatabaseServices.LineWeight): hundredths of a millimetre.
namespace Teigha.DatabaseServices
{
	public enum LineWeight
	{
		ByLineWeightDefault = -3,
		ByBlock = -2,
		ByLayer = -1,
		LineWeight005 = 5,
		LineWeight015 = 15,
		LineWeight020 = 20,
		LineWeight050 = 50
	}
}
