// Stands in for the toolkit's helix constraint (Teigha.DatabaseServices.ConstrainType): which value stays when another changes.
namespace Teigha.DatabaseServices
{
	public enum ConstrainType
	{
		TurnHeight,
		Turns,
		Height
	}
}
