// Stands in for the toolkit's per-viewport geometry output (Teigha.GraphicsInterface.ViewportGeometry): primitives draw nothing.
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
	public class ViewportGeometry
	{
		internal ViewportGeometry()
		{
		}

		public bool DeviceContextPolygon(Point3dCollection points)
		{
			return true;
		}
	}
}
