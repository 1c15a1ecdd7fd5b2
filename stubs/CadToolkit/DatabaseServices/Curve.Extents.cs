// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): its extents, and making a curve from a geometric one.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		/// <summary>The box around points taken closely along the curve.</summary>
		public override Extents3d GeometricExtents
		{
			get
			{
				const int pieces = 256;
				Point3d start = GetPointAtParameter(StartParam);
				var extents = new Extents3d(start, start);
				for (int i = 1; i <= pieces; i++)
					extents.AddPoint(GetPointAtParameter(StartParam + (EndParam - StartParam) * i / pieces));
				return extents;
			}
		}

		/// <summary>The entity of a geometric curve: a line for a straight segment, a spline for a NURBS curve.</summary>
		public static Curve CreateFromGeCurve(Curve3d geCurve)
		{
			switch (geCurve)
			{
				case LineSegment3d segment:
					return new Line(segment.StartPoint, segment.EndPoint);
				case NurbCurve3d nurbs:
					return new Spline(nurbs.Degree, nurbs.IsRational, false, false, new Point3dCollection(nurbs.ControlPoints.ToArray()), new DoubleCollection(nurbs.Knots.ToArray()), new DoubleCollection(nurbs.Weights.ToArray()), 0, 0);
				default:
					throw new Runtime.Exception(Runtime.ErrorStatus.NotImplementedYet, "eNotImplementedYet: " + geCurve.GetType().Name);
			}
		}
	}
}
