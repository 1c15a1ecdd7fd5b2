// Stands in for the toolkit's reference to a point (Teigha.DatabaseServices.PointRef): transforms between model space and a layout's paper space.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public static class PointRef
	{
		/// <summary>From model space to paper space through the viewport: its scale (the stand-in keeps no view centre, so about the origin).</summary>
		public static Matrix3d MswcsToPswcs(Viewport viewport)
		{
			return Matrix3d.Scaling(viewport.CustomScale, Point3d.Origin);
		}
	}
}
