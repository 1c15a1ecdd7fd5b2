// Stands in for the toolkit's states of a table cell, as flags (Teigha.DatabaseServices.CellStates): the values its callers name.
namespace Teigha.DatabaseServices
{
	[System.Flags]
	public enum CellStates
	{
		None = 0,
		ContentReadOnly = 1
	}
}
