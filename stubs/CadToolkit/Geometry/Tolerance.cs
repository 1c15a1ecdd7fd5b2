// Stands in for the toolkit's tolerance (Teigha.Geometry.Tolerance).
namespace Teigha.Geometry
{
	public struct Tolerance
	{
		public Tolerance(double equalVector, double equalPoint)
		{
			EqualVector = equalVector;
			EqualPoint = equalPoint;
		}

		public static Tolerance Global { get; } = new Tolerance(1e-12, 1e-10);

		public double EqualVector { get; }
		public double EqualPoint { get; }
	}
}
