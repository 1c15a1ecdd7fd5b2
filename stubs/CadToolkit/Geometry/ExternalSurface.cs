// Stands in for the drawing toolkit's surface held by a modeller (Teigha.Geometry.ExternalSurface).
using System;

namespace Teigha.Geometry
{
	/// <summary>A surface whose geometry lives in a solid modeller; the stand-in has none, so it knows no kind and its points are all the origin.</summary>
	public class ExternalSurface : Surface
	{
		public IntPtr ExternalSurfaceDefiniton { get; private set; }
		public ExternalEntityKind ExternalSurfaceKind { get; private set; }
		public bool IsOwnerOfSurface { get; private set; }
		public bool IsDefined => ExternalSurfaceDefiniton != IntPtr.Zero;
		public bool IsPlane => false;
		public bool IsSphere => false;
		public bool IsCylinder => false;
		public bool IsCone => false;
		public bool IsEllipCylinder => false;
		public bool IsEllipCone => false;
		public bool IsTorus => false;
		public bool IsNurbSurface => false;
		public bool IsNativeSurface => false;
		public Surface nativeSurface => null;

		public void Set(IntPtr surfaceDefinition, ExternalEntityKind surfaceKind)
		{
			ExternalSurfaceDefiniton = surfaceDefinition;
			ExternalSurfaceKind = surfaceKind;
		}

		public void SetToOwnSurface()
		{
			IsOwnerOfSurface = true;
		}

		internal override Point3d PointAt(Point2d parameter)
		{
			return Point3d.Origin;
		}
	}
}
