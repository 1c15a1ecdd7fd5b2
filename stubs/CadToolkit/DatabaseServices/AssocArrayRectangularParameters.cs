// Stands in for the toolkit's parameters of a rectangular associative array (Teigha.DatabaseServices.AssocArrayRectangularParameters).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class AssocArrayRectangularParameters : AssocArrayParameters
	{
		public AssocArrayRectangularParameters(double rowSpacing, double levelSpacing, double rowElevation, int rowCount, int levelCount, double levelElevation, double columnSpacing, double columnRefHeight)
		{
			RowSpacing = rowSpacing;
			LevelSpacing = levelSpacing;
			RowElevation = rowElevation;
			RowCount = rowCount;
			LevelCount = levelCount;
			LevelElevation = levelElevation;
			ColumnSpacing = columnSpacing;
			ColumnRefHeight = columnRefHeight;
		}

		public double LevelElevation { get; set; }
		public double ColumnSpacing { get; set; }
		public double ColumnRefHeight { get; set; }
		public double AxesAngle { get; set; } = System.Math.PI / 2;
		public Vector3d XAxisDirection { get; set; } = Vector3d.XAxis;
		public Vector3d YAxisDirection { get; set; } = Vector3d.YAxis;
	}
}
