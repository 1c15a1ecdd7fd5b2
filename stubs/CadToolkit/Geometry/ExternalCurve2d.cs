// Stands in for the drawing toolkit's 2D curve held by a modeller (Teigha.Geometry.ExternalCurve2d).
using System;

namespace Teigha.Geometry
{
	/// <summary>A curve whose geometry lives in a solid modeller; the stand-in has none, so it is no NURBS curve and its points are all the origin.</summary>
	public class ExternalCurve2d : Curve2d
	{
		public IntPtr ExternalCurve { get; private set; }
		public ExternalEntityKind ExternalCurveKind { get; private set; }
		public bool IsOwnerOfCurve { get; private set; }
		public bool IsDefined => ExternalCurve != IntPtr.Zero;
		public bool IsNurbCurve => false;
		public NurbCurve2d NurbCurve => null;

		public void Set(IntPtr curveDefinition, ExternalEntityKind curveKind)
		{
			ExternalCurve = curveDefinition;
			ExternalCurveKind = curveKind;
		}

		public void SetToOwnCurve()
		{
			IsOwnerOfCurve = true;
		}

		internal override Point2d PointAt(double parameter)
		{
			return Point2d.Origin;
		}
	}
}
