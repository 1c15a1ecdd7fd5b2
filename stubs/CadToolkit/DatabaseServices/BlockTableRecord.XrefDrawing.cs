// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): whether an external reference's drawing is loaded.
namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		public bool IsResolved => XrefDatabase != null;
	}
}
