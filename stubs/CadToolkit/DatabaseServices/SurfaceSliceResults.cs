// Stands in for the toolkit's two sides of a cut surface (Teigha.DatabaseServices.SurfaceSliceResults).
namespace Teigha.DatabaseServices
{
	public class SurfaceSliceResults
	{
		internal SurfaceSliceResults(Surface newSurface, Surface negativeHalfSurface)
		{
			NewSurface = newSurface;
			NegativeHalfSurface = negativeHalfSurface;
		}

		public Surface NewSurface { get; }
		public Surface NegativeHalfSurface { get; }
	}
}
