// Stands in for the toolkit's kinds of data table cell (Teigha.DatabaseServices.CellType): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum CellType
	{
		Unknown,
		Bool,
		CharPtr,
		Double,
		Integer,
		ObjectId,
		SoftOwnerId,
		SoftPointerId,
		HardOwnerId,
		HardPointerId,
		Point,
		Vector
	}
}
