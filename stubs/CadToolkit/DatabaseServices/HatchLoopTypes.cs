// Stands in for the toolkit's kinds of hatch loop (Teigha.DatabaseServices.HatchLoopTypes).
namespace Teigha.DatabaseServices
{
	public enum HatchLoopTypes
	{
		Default = 0,
		External = 1,
		Polyline = 2
	}
}
