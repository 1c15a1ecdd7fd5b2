// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): the drawing file an external reference block stands for.
namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		/// <summary>The external drawing's file; empty for a block that is not an external reference.</summary>
		public string PathName { get; set; } = "";
	}
}
