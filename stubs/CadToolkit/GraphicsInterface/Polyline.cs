// Stands in for the toolkit's polyline of the drawing interface (Teigha.GraphicsInterface.Polyline): points to draw through, their plane and first marker.
using System;
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
	public class Polyline
	{
		public Polyline()
		{
		}

		public Polyline(Point3dCollection points, Vector3d normal, IntPtr baseSubEntMarker)
		{
			Points = points;
			Normal = normal;
			BaseSubEntMarker = baseSubEntMarker;
		}

		public Point3dCollection Points { get; set; } = new Point3dCollection();
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public IntPtr BaseSubEntMarker { get; set; }
	}
}
