// Stands in for the toolkit's LISP value types (Teigha.DatabaseServices.LispDataType); its members come with their callers.
namespace Teigha.DatabaseServices
{
	/// <summary>The type codes of LISP values in a result buffer; they lie above the drawing files' group codes.</summary>
	public enum LispDataType
	{
		Int16 = 5000,
		Int32,
		Double,
		Text,
		ListBegin,
		ListEnd,
		DottedPair,
		Nil,
		T_atom,
		_3dPoint,
		Point2d,
		Point3d
	}
}
