// Stands in for the toolkit's layer properties a layer state keeps (Teigha.DatabaseServices.LayerStateMasks): the values its callers name.
namespace Teigha.DatabaseServices
{
	[System.Flags]
	public enum LayerStateMasks
	{
		None = 0,
		Color = 1,
		LineType = 2
	}
}
