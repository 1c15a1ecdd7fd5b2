// Stands in for the toolkit's curve (Teigha.DatabaseServices.Curve): made into a polyline of straight pieces.
using System;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A curve becomes a polyline through points at equal steps of its parameter: sixteen steps a parameter
	/// unit unless a number of pieces, or of pieces a parameter unit (the precision), is given; a curve with
	/// no extent gives an empty polyline. Made as a lightweight polyline (in the XY plane) or as a 2D polyline.
	/// </summary>
	public abstract partial class Curve
	{
		const int PiecesPerUnit = 16;

		public virtual Curve ToPolyline() => ToPolyline(PiecesFor(PiecesPerUnit), false, true);
		public Curve ToPolyline(int pieces) => ToPolyline(pieces, false, true);
		public Curve ToPolylineWithPrecision(int precision) => ToPolyline(PiecesFor(precision), false, true);
		public Curve ToPolyline(bool withArcs, bool asLightweight) => ToPolyline(PiecesFor(PiecesPerUnit), withArcs, asLightweight);
		public Curve ToPolylineWithPrecision(int precision, bool withArcs, bool asLightweight) => ToPolyline(PiecesFor(precision), withArcs, asLightweight);

		/// <summary>The stand-in makes straight pieces only, with or without arcs allowed.</summary>
		public Curve ToPolyline(int pieces, bool withArcs, bool asLightweight)
		{
			Point3d[] points = Points(Math.Max(pieces, 1));
			if (!asLightweight)
				return new Polyline2d(Poly2dType.SimplePoly, new Point3dCollection(points), 0, false, 0, 0, new DoubleCollection(new double[points.Length]));
			var polyline = new Polyline();
			foreach (Point3d point in points)
				polyline.AddVertexAt(polyline.NumberOfVertices, new Point2d(point.X, point.Y), 0, 0, 0);
			return polyline;
		}

		int PiecesFor(int perUnit)
		{
			double length;
			try
			{
				length = EndParam - StartParam;
			}
			catch (Runtime.Exception)
			{
				return 0;
			}
			return (int)Math.Ceiling(Math.Max(length, 0) * Math.Max(perUnit, 1));
		}

		Point3d[] Points(int pieces)
		{
			if (PiecesFor(1) == 0)
				return new Point3d[0];
			return Enumerable.Range(0, pieces + 1).Select(i => GetPointAtParameter(StartParam + (EndParam - StartParam) * i / pieces)).ToArray();
		}
	}
}
