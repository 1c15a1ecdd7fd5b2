// Stands in for the toolkit's per-viewport geometry output (Teigha.GraphicsInterface.ViewportGeometry): primitives draw nothing.
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
	/// <summary>
	/// Each primitive here ignores its arguments, draws nothing and returns true, unlike the
	/// toolkit, which draws into the viewport.
	/// </summary>
	public class ViewportGeometry : Geometry
	{
		protected internal ViewportGeometry()
		{
		}

		public virtual bool WorldLine(Point3d startPoint, Point3d endPoint)
		{
			return true;
		}

		public virtual bool PolygonEye(Point3dCollection points)
		{
			return true;
		}

		public virtual bool PolylineEye(Point3dCollection points)
		{
			return true;
		}

		public virtual bool DeviceContextPolygon(Point3dCollection points)
		{
			return true;
		}

		public virtual bool DeviceContextPolyline(Point3dCollection points)
		{
			return true;
		}

		public virtual bool DeviceContextRasterImage(Point3d origin, Vector3d u, Vector3d v, Matrix2d pixel, ObjectId entityId, ImageOrg imageOrg, int imageWidth, int imageHeight,
			short imageColorDepth, bool transparency, ImageSource source, Vector3d unRotated, ImageOrg originalImage, Matrix2d unRotatedPixel, int unRotatedImageWidth, int unRotatedImageHeight)
		{
			return true;
		}
	}
}
