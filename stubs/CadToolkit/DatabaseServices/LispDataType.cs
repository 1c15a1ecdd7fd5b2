// Stands in for the toolkit's LISP value types (Teigha.DatabaseServices.LispDataType); its members come with their callers.
namespace Teigha.DatabaseServices
{
	public enum LispDataType
	{
	}
}
