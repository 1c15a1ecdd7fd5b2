// Stands in for the toolkit's ways of formatting a cell's text (Teigha.DatabaseServices.FormatOption).
namespace Teigha.DatabaseServices
{
	public enum FormatOption
	{
		ForEditing
	}
}
