// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): the geometric curve of an entity, and an entity of a geometric curve with a normal.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Curve
	{
		/// <summary>The geometric curve of a line, arc, circle, ellipse or spline; other curves' are not rebuilt (eNotImplementedYet).</summary>
		public Curve3d GetGeCurve()
		{
			switch (this)
			{
				case Line line:
					return new LineSegment3d(line.StartPoint, line.EndPoint);
				case Arc arc:
					return new CircularArc3d(arc.Center, arc.Normal, PlaneXAxis(arc.Normal), arc.Radius, arc.StartParam, arc.EndParam);
				case Circle circle:
					return new CircularArc3d(circle.Center, circle.Normal, PlaneXAxis(circle.Normal), circle.Radius, 0, 2 * System.Math.PI);
				case Ellipse ellipse:
					return new EllipticalArc3d(ellipse.Center, ellipse.MajorAxis, ellipse.Normal.CrossProduct(ellipse.MajorAxis), ellipse.MajorRadius, ellipse.MajorRadius * ellipse.RadiusRatio, ellipse.StartAngle, ellipse.EndAngle);
				case Spline spline:
					NurbsData data = spline.NurbsData;
					var knots = new KnotCollection();
					foreach (double knot in data.GetKnots())
						knots.Add(knot);
					return new NurbCurve3d(data.Degree, knots, data.GetControlPoints(), data.GetWeights(), data.Periodic);
				default:
					throw new Runtime.Exception("eNotImplementedYet");
			}
		}

		/// <summary>The normal only places a curve that lies in no plane of its own; the stand-in's curves made this way (lines, splines) need none.</summary>
		public static Curve CreateFromGeCurve(Curve3d geCurve, Vector3d normal)
		{
			return CreateFromGeCurve(geCurve);
		}

		static Vector3d PlaneXAxis(Vector3d normal)
		{
			Vector3d.Axes(normal, out Vector3d xAxis, out Vector3d yAxis);
			return xAxis;
		}
	}
}
