// Stands in for the toolkit's LISP value types (Teigha.DatabaseServices.LispDataType): the type codes of
// the values a LISP call hands over and gets back; its members come with their callers.
namespace Teigha.DatabaseServices
{
	public enum LispDataType
	{
		Double = 5001,
		Point2d = 5002,
		Text = 5005,
		_3dPoint = 5009,
		Int32 = 5010
	}
}
