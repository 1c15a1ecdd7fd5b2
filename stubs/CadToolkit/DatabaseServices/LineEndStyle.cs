// Stands in for the toolkit's plot style line ends (Teigha.DatabaseServices.LineEndStyle).
namespace Teigha.DatabaseServices
{
	public enum LineEndStyle
	{
		Butt
	}
}
