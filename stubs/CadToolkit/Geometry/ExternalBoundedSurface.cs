// Stands in for the drawing toolkit's trimmed surface held by a modeller (Teigha.Geometry.ExternalBoundedSurface).
using System;

namespace Teigha.Geometry
{
	/// <summary>A trimmed surface whose geometry lives in a solid modeller; the stand-in has none: no kind, no contours, no base surface.</summary>
	public class ExternalBoundedSurface : Surface
	{
		public IntPtr ExternalSurfaceDefinition { get; private set; }
		public ExternalEntityKind ExternalSurfaceKind { get; private set; }
		public bool IsOwnerOfSurface { get; private set; }
		public bool IsDefined => ExternalSurfaceDefinition != IntPtr.Zero;
		public bool IsExternalSurface => IsDefined;
		public bool IsPlane => false;
		public bool IsSphere => false;
		public bool IsCylinder => false;
		public bool IsCone => false;
		public bool IsEllipCylinder => false;
		public bool IsEllipCone => false;
		public bool IsTorus => false;
		public bool IsNurbs => false;
		public int NumContours => 0;
		public Surface BaseSurface => null;
		public Surface ExternalBaseSurface => null;

		public CurveBoundary[] GetContours()
		{
			return new CurveBoundary[0];
		}

		public void Set(IntPtr surfaceDefinition, ExternalEntityKind surfaceKind)
		{
			ExternalSurfaceDefinition = surfaceDefinition;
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
