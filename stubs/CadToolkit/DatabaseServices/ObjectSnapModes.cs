// Stands in for the toolkit's object snap modes (Teigha.DatabaseServices.ObjectSnapModes).
namespace Teigha.DatabaseServices
{
	public enum ObjectSnapModes
	{
		ModeEnd = 1,
		ModeStart = 13
	}
}
