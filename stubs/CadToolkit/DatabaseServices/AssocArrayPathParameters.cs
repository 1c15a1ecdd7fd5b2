// Stands in for the toolkit's parameters of an associative array along a path (Teigha.DatabaseServices.AssocArrayPathParameters).
namespace Teigha.DatabaseServices
{
	public class AssocArrayPathParameters : AssocArrayParameters
	{
		public enum MethodType
		{
			kMeasure
		}

		public AssocArrayPathParameters(double itemSpacing, double rowSpacing, double levelSpacing, int itemCount, int rowCount, double levelCount, double rowElevation)
		{
			ItemSpacing = itemSpacing;
			RowSpacing = rowSpacing;
			LevelSpacing = levelSpacing;
			ItemCount = itemCount;
			RowCount = rowCount;
			LevelCount = (int)levelCount;
			RowElevation = rowElevation;
		}

		public MethodType Method { get; set; }
		public EdgeRef Path { get; set; } = new EdgeRef();
		public bool AlignItems { get; set; }
		public int ItemCount { get; set; }
		public double ItemSpacing { get; set; }
		public bool PathDirection { get; set; }
		public double StartOffset { get; set; }
		public double EndOffset { get; set; }
	}
}
