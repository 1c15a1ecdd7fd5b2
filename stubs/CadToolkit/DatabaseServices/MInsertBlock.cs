// Stands in for the toolkit's block array (Teigha.DatabaseServices.MInsertBlock).
namespace Teigha.DatabaseServices
{
	/// <summary>A block reference repeated in rows and columns.</summary>
	public partial class MInsertBlock : BlockReference
	{
		public int Rows { get; set; } = 1;
		public int Columns { get; set; } = 1;
		public double RowSpacing { get; set; }
		public double ColumnSpacing { get; set; }
	}
}
