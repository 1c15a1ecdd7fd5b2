// Stands in for the toolkit's hatch loop kinds (Teigha.DatabaseServices.HatchLoopTypes).
namespace Teigha.DatabaseServices
{
	public enum HatchLoopTypes
	{
		Default
	}
}
