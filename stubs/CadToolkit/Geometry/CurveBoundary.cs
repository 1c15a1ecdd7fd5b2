// Stands in for the drawing toolkit's trimming loop of a surface (Teigha.Geometry.CurveBoundary).
namespace Teigha.Geometry
{
	public class CurveBoundary : Entity3d
	{
		public CurveBoundary(CurveBoundaryData contour)
		{
			Contour = contour;
		}

		public CurveBoundaryData Contour { get; }
	}
}
