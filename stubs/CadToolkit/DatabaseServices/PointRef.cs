// Stands in for the toolkit's reference of a point to geometry (Teigha.DatabaseServices.PointRef), and its transforms between model space and a layout's paper space.
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public abstract class PointRef : DisposableWrapper
	{
		protected PointRef() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>From model space to paper space through the viewport: its scale (the stand-in keeps no view centre, so about the origin).</summary>
		public static Matrix3d MswcsToPswcs(Viewport viewport)
		{
			return Matrix3d.Scaling(viewport.CustomScale, Point3d.Origin);
		}
	}
}
