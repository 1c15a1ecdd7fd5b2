// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): whether an external reference is resolved.
namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		public bool IsResolved => XrefStatus == XrefStatus.Resolved;
	}
}
