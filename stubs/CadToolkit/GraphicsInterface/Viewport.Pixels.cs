// Stands in for the drawing toolkit's viewport seen by drawables (Teigha.GraphicsInterface.Viewport): its eye coordinates and pixels.
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
	/// <summary>With no device behind it, the view's eye coordinates are world coordinates, and a drawing unit is a pixel.</summary>
	public partial class Viewport
	{
		public virtual Matrix3d EyeToWorldTransform => Matrix3d.Identity;

		public virtual Point2d GetNumPixelsInUnitSquare(Point3d point)
		{
			return new Point2d(1, 1);
		}
	}
}
