// Stands in for the toolkit's spline (Teigha.DatabaseServices.Spline).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A clamped B-spline of the given degree on its control points, with evenly spaced knots: the
	/// parameter runs from 0 to the number of spans (control points less the degree), and the curve
	/// starts at the first control point and ends at the last. Lengths and area are integrated.
	/// </summary>
	public partial class Spline : Curve
	{
		const int PiecesPerSpan = 16;
		readonly List<Point3d> controlPoints = new List<Point3d>();

		public Spline() : base(IntPtr.Zero, true)
		{
		}

		[Saved]
		public int Degree { get; internal set; }

		int Spans => controlPoints.Count - Degree;

		public override double StartParam => Knot(Degree);
		public override double EndParam => Knot(controlPoints.Count);
		public override double Area => NumericArea(Spans * PiecesPerSpan);

		public override Point3d GetPointAtParameter(double value)
		{
			// de Boor's algorithm on the span that holds the parameter.
			int span = 0;
			while (span < Spans - 1 && Knot(span + 1 + Degree) <= value)
				span++;
			var points = controlPoints.GetRange(span, Degree + 1);
			for (int level = 1; level <= Degree; level++)
				for (int j = Degree; j >= level; j--)
				{
					double low = Knot(span + j), high = Knot(span + j + Degree + 1 - level);
					double alpha = (value - low) / (high - low);
					points[j] = points[j - 1] + (points[j] - points[j - 1]) * alpha;
				}
			return points[Degree];
		}

		public override double GetDistanceAtParameter(double value)
		{
			return NumericDistance(StartParam, value, Math.Max(1, (int)Math.Ceiling((value - StartParam) * PiecesPerSpan)));
		}

		/// <summary>A polyline of straight segments through points on the spline, closed when the spline is; empty for a spline of no span.</summary>
		public override Curve ToPolyline()
		{
			var polyline = new Polyline();
			if (Spans < 1)
				return polyline;
			int count = Spans * PiecesPerSpan;
			bool closed = StartPoint.IsEqualTo(EndPoint, Tolerance.Global);
			for (int i = 0; i <= (closed ? count - 1 : count); i++)
			{
				Point3d point = GetPointAtParameter(StartParam + (EndParam - StartParam) * i / count);
				polyline.AddVertexAt(polyline.NumberOfVertices, new Point2d(point.X, point.Y), 0, 0, 0);
			}
			polyline.Closed = closed;
			return polyline;
		}

		internal override IEnumerable<Point3d> DefiningPoints => Spans < 1 ? Enumerable.Empty<Point3d>() : base.DefiningPoints;

		/// <summary>Knot i: the spline's own knots when it was given them; else Degree + 1 zeros, then 1, 2, ... up to Spans, repeated at the end.</summary>
		double Knot(int index)
		{
			if (knots.Count == controlPoints.Count + Degree + 1)
				return knots[index];
			return Math.Max(0, Math.Min(index - Degree, Spans));
		}

		/// <summary>The control points in the drawing file: x,y,z, split by ';'.</summary>
		[Saved]
		internal string ControlPoints
		{
			get => SavedAttribute.Join(controlPoints.Select(p => new[] { p.X, p.Y, p.Z }));
			set
			{
				controlPoints.Clear();
				controlPoints.AddRange(SavedAttribute.Split(value).Select(n => new Point3d(n[0], n[1], n[2])));
			}
		}
	}
}
