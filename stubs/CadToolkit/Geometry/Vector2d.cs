// Stands in for the toolkit's 2D vector (Teigha.Geometry.Vector2d).
namespace Teigha.Geometry
{
	public struct Vector2d
	{
		public Vector2d(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; }
		public double Y { get; }
	}
}
