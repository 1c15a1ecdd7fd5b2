// Stands in for the toolkit's place of an item in an associative array (Teigha.DatabaseServices.ItemLocator): its column, row and level.
namespace Teigha.DatabaseServices
{
	public struct ItemLocator
	{
		public ItemLocator(int itemIndex, int rowIndex, int levelIndex)
		{
			ItemIndex = itemIndex;
			RowIndex = rowIndex;
			LevelIndex = levelIndex;
		}

		public int ItemIndex { get; }
		public int RowIndex { get; }
		public int LevelIndex { get; }
	}
}
