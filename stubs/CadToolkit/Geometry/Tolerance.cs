// Stands in for the drawing toolkit's geometric tolerance (Teigha.Geometry.Tolerance).
namespace Teigha.Geometry
{
	/// <summary>How close two points (EqualPoint) or two vectors (EqualVector) must be to count as equal.</summary>
	public struct Tolerance
	{
		public Tolerance(double equalVector, double equalPoint)
		{
			EqualVector = equalVector;
			EqualPoint = equalPoint;
		}

		public static Tolerance Global { get; set; } = new Tolerance(1e-12, 1e-10);

		public double EqualVector { get; }
		public double EqualPoint { get; }
	}
}
