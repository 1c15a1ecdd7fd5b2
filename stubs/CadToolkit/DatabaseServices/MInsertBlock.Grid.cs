// Stands in for the toolkit's block array (Teigha.DatabaseServices.MInsertBlock): made with its grid.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class MInsertBlock
	{
		public MInsertBlock()
		{
		}

		public MInsertBlock(Point3d position, ObjectId blockTableRecord, short columns, short rows, double colSpacing, double rowSpacing) : base(position, blockTableRecord)
		{
			Columns = columns;
			Rows = rows;
			ColumnSpacing = colSpacing;
			RowSpacing = rowSpacing;
		}
	}
}
