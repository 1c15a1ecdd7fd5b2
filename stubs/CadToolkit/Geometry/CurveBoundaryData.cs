// Stands in for the drawing toolkit's curves of a trimming loop (Teigha.Geometry.CurveBoundaryData).
namespace Teigha.Geometry
{
	/// <summary>A loop's curves in model space and in the surface's (u, v) space.</summary>
	public class CurveBoundaryData
	{
		readonly Curve3d[] curve3ds;
		readonly Curve2d[] curve2ds;

		public CurveBoundaryData(Curve3d[] curve3ds, Curve2d[] curve2ds)
		{
			this.curve3ds = curve3ds;
			this.curve2ds = curve2ds;
		}

		public Curve3d[] GetCurve3ds()
		{
			return curve3ds;
		}

		public Curve2d[] GetCurve2ds()
		{
			return curve2ds;
		}
	}
}
