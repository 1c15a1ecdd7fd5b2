// Stands in for the drawing toolkit's 3D curve held by a modeller (Teigha.Geometry.ExternalCurve3d).
using System;

namespace Teigha.Geometry
{
	/// <summary>
	/// A curve whose geometry lives in a solid modeller. The stand-in has no modeller: it keeps the
	/// definition it is given, knows no curve kind, and its points are all the origin.
	/// </summary>
	public class ExternalCurve3d : Curve3d
	{
		public IntPtr ExternalCurve { get; private set; }
		public ExternalEntityKind ExternalCurveKind { get; private set; }
		public bool IsOwnerOfCurve { get; private set; }
		public bool IsDefined => ExternalCurve != IntPtr.Zero;
		public bool IsLine => false;
		public bool IsRay => false;
		public bool IsLineSegment => false;
		public bool IsEllipticalArc => false;
		public bool IsCircularArc => false;
		public bool IsNurbCurve => false;
		public bool IsNativeCurve => false;
		public Curve3d NativeCurve => null;

		public void Set(IntPtr curveDefinition, ExternalEntityKind curveKind)
		{
			ExternalCurve = curveDefinition;
			ExternalCurveKind = curveKind;
		}

		public void SetToOwnCurve()
		{
			IsOwnerOfCurve = true;
		}

		internal override Point3d PointAt(double parameter)
		{
			return Point3d.Origin;
		}
	}
}
