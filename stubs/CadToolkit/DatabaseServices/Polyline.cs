// Stands in for the toolkit's lightweight polyline (Teigha.DatabaseServices.Polyline).
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public enum SegmentType
	{
		Line,
		Arc,
		Coincident,
		Empty
	}

	/// <summary>A polyline in the XY plane: vertices with bulges and widths (see PolylineSegments).</summary>
	public partial class Polyline : Curve
	{
		readonly List<(Point2d Point, double Bulge, double StartWidth, double EndWidth)> vertices = new List<(Point2d, double, double, double)>();

		public Polyline() : base(IntPtr.Zero, true)
		{
		}

		public Polyline(int vertices) : this()
		{
		}

		public bool Closed { get; set; }
		public int NumberOfVertices => vertices.Count;
		public double Length => Segments.Length;

		public override double StartParam => 0;
		public override double EndParam => Segments.Count;
		public override double Area => Segments.Area;

		public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
		{
			vertices.Insert(index, (pt, bulge, startWidth, endWidth));
		}

		public override Point3d GetPointAtParameter(double value)
		{
			return Segments.PointAt(value);
		}

		public override double GetDistanceAtParameter(double value)
		{
			return Segments.DistanceAt(value);
		}

		public SegmentType GetSegmentType(int index)
		{
			PolylineSegments segments = Segments;
			if (index >= segments.Count)
				return SegmentType.Empty;
			if (segments.Start(index).IsEqualTo(segments.End(index), Tolerance.Global))
				return SegmentType.Coincident;
			return segments.IsArc(index) ? SegmentType.Arc : SegmentType.Line;
		}

		public LineSegment3d GetLineSegmentAt(int index)
		{
			PolylineSegments segments = Segments;
			return new LineSegment3d(segments.Start(index), segments.End(index));
		}

		public CircularArc3d GetArcSegmentAt(int index)
		{
			Segments.Arc(index, out Point3d center, out double radius, out double startAngle, out double sweep);
			var reference = new Vector3d(Math.Cos(startAngle), Math.Sin(startAngle), 0);
			return new CircularArc3d(center, new Vector3d(0, 0, Math.Sign(sweep)), reference, radius, 0, Math.Abs(sweep));
		}

		public double Elevation { get; set; }
		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public double Thickness { get; set; }
		public bool Plinegen { get; set; }
		public bool HasBulges => vertices.Any(v => v.Bulge != 0);
		public bool HasWidth => vertices.Any(v => v.StartWidth != 0 || v.EndWidth != 0);
		public bool IsOnlyLines => !HasBulges && !HasWidth;

		/// <summary>The width of every segment when they all share one; else 0.</summary>
		public double ConstantWidth => vertices.All(v => v.StartWidth == vertices[0].StartWidth && v.EndWidth == vertices[0].StartWidth) && vertices.Count > 0 ? vertices[0].StartWidth : 0;

		/// <summary>
		/// Gives X, Y and Elevation as they stand and ignores Normal, whereas the toolkit returns
		/// the vertex in world coordinates, taken from the plane that Normal and Elevation define.
		/// </summary>
		public Point3d GetPoint3dAt(int value)
		{
			return new Point3d(vertices[value].Point.X, vertices[value].Point.Y, Elevation);
		}

		internal override IEnumerable<Point3d> DefiningPoints => vertices.Count == 0 ? Enumerable.Empty<Point3d>() : base.DefiningPoints;

		/// <summary>
		/// Points, lengths, areas and segment geometry here likewise treat the polyline as lying
		/// flat in XY at Elevation, whatever its Normal.
		/// </summary>
		PolylineSegments Segments => new PolylineSegments(
			vertices.Select(v => new Point3d(v.Point.X, v.Point.Y, Elevation)).ToArray(), vertices.Select(v => v.Bulge).ToArray(), Closed);

		/// <summary>The vertices in the drawing file: x,y,bulge,start width,end width, split by ';'.</summary>
		[Saved]
		internal string Vertices
		{
			get => SavedAttribute.Join(vertices.Select(v => new[] { v.Point.X, v.Point.Y, v.Bulge, v.StartWidth, v.EndWidth }));
			set
			{
				vertices.Clear();
				foreach (double[] n in SavedAttribute.Split(value))
					vertices.Add((new Point2d(n[0], n[1]), n[2], n[3], n[4]));
			}
		}
	}
}
