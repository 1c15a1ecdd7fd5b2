// Stands in for the toolkit's parameters of an associative array (Teigha.DatabaseServices.AssocArrayParameters): what each kind of array shares.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The parameters keep what is set; an expression given with a value is not kept (expressions are not evaluated).</summary>
	public abstract class AssocArrayParameters
	{
		public int RowCount { get; set; } = 1;
		public double RowSpacing { get; set; }
		public double RowElevation { get; set; }
		public int LevelCount { get; set; } = 1;
		public double LevelSpacing { get; set; }
		public VertexRef BasePoint { get; set; } = new VertexRef(Point3d.Origin);
		public Vector3d BaseNormal { get; set; } = Vector3d.ZAxis;

		public void SetRowCount(int count, string expression, string evaluatorId)
		{
			RowCount = count;
		}

		public void SetRowSpacing(double spacing, string expression, string evaluatorId)
		{
			RowSpacing = spacing;
		}
	}
}
