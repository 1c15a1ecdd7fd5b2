// Stands in for the toolkit's hatch island styles (Teigha.DatabaseServices.HatchStyle).
namespace Teigha.DatabaseServices
{
	public enum HatchStyle
	{
		Normal,
		Outer,
		Ignore
	}
}
