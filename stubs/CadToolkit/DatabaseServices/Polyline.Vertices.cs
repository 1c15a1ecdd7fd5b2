// Stands in for the toolkit's lightweight polyline (Teigha.DatabaseServices.Polyline): each vertex's values, reversing and moving it, and the change to and from a 2D polyline.
using System;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Polyline
	{
		public Point2d GetPoint2dAt(int index) => vertices[index].Point;
		public double GetBulgeAt(int index) => vertices[index].Bulge;
		public double GetStartWidthAt(int index) => vertices[index].StartWidth;
		public double GetEndWidthAt(int index) => vertices[index].EndWidth;

		/// <summary>The same vertices the other way round; each segment keeps its arc and widths, so its bulge turns sign and its widths swap as it moves.</summary>
		public void ReverseCurve()
		{
			var old = vertices.ToArray();
			int count = old.Length;
			for (int i = 0; i < count; i++)
			{
				var segment = old[((count - 2 - i) % count + count) % count];
				vertices[i] = (old[count - 1 - i].Point, -segment.Bulge, segment.EndWidth, segment.StartWidth);
			}
		}

		public void SetBulgeAt(int index, double bulge)
		{
			vertices[index] = (vertices[index].Point, bulge, vertices[index].StartWidth, vertices[index].EndWidth);
		}

		public void SetStartWidthAt(int index, double startWidth)
		{
			vertices[index] = (vertices[index].Point, vertices[index].Bulge, startWidth, vertices[index].EndWidth);
		}

		public void SetEndWidthAt(int index, double endWidth)
		{
			vertices[index] = (vertices[index].Point, vertices[index].Bulge, vertices[index].StartWidth, endWidth);
		}

		public void RemoveVertexAt(int index)
		{
			vertices.RemoveAt(index);
		}

		public LineSegment2d GetLineSegment2dAt(int index)
		{
			return new LineSegment2d(vertices[index].Point, vertices[(index + 1) % vertices.Count].Point);
		}

		/// <summary>Whether the point lies on segment index; the parameter is not read.</summary>
		public bool OnSegmentAt(int index, Point2d pt2d, double value)
		{
			PolylineSegments segments = Segments;
			if (index < 0 || index >= segments.Count)
				return false;
			var point = new Point3d(pt2d.X, pt2d.Y, Elevation);
			if (!segments.IsArc(index))
				return new LineSegment3d(segments.Start(index), segments.End(index)).IsOn(point);
			segments.Arc(index, out Point3d center, out double radius, out double startAngle, out double sweep);
			double angle = (Math.Atan2(point.Y - center.Y, point.X - center.X) - startAngle) * Math.Sign(sweep);
			angle = (angle % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI);
			return Math.Abs(center.DistanceTo(point) - radius) <= Tolerance.Global.EqualPoint && angle <= Math.Abs(sweep) + 1e-12;
		}

		/// <summary>Memory use is the toolkit's own business; the stand-in's vertices are a plain list.</summary>
		public void MaximizeMemory()
		{
		}

		public void MinimizeMemory()
		{
		}

		/// <summary>The same shape as a 2D polyline (with transferId, it takes this one's place in the database).</summary>
		public Polyline2d ConvertTo(bool transferId)
		{
			var points = new Point3dCollection(vertices.Select(v => new Point3d(v.Point.X, v.Point.Y, Elevation)).ToArray());
			var polyline = new Polyline2d(Poly2dType.SimplePoly, points, Elevation, Closed, 0, 0, new DoubleCollection(vertices.Select(v => v.Bulge).ToArray()))
			{
				Normal = Normal,
				Thickness = Thickness,
				LinetypeGenerationOn = Plinegen
			};
			polyline.SetPropertiesFrom(this);
			int i = 0;
			foreach (Vertex2d vertex in polyline.DetachedVertices)
			{
				vertex.StartWidth = vertices[i].StartWidth;
				vertex.EndWidth = vertices[i++].EndWidth;
			}
			if (transferId && !ObjectId.IsNull)
				((BlockTableRecord)Database.Find(OwnerId)).AppendEntity(polyline);
			return polyline;
		}

		/// <summary>Takes the shape of a 2D polyline (its simple vertices).</summary>
		public void ConvertFrom(Entity entity, bool transferId)
		{
			var polyline = (Polyline2d)entity;
			vertices.Clear();
			foreach (Vertex2d vertex in polyline.AllVertices.Where(v => v.VertexType != Vertex2dType.SplineVertex))
				vertices.Add((new Point2d(vertex.Position.X, vertex.Position.Y), vertex.Bulge, vertex.StartWidth, vertex.EndWidth));
			Closed = polyline.Closed;
			Elevation = polyline.Elevation;
			Normal = polyline.Normal;
			Thickness = polyline.Thickness;
			Plinegen = polyline.LinetypeGenerationOn;
		}

		/// <summary>Moves each vertex; the polyline stays in its plane at its elevation (the Z of a moved vertex is dropped).</summary>
		public override void TransformBy(Matrix3d transform)
		{
			for (int i = 0; i < vertices.Count; i++)
			{
				Point3d moved = GetPoint3dAt(i).TransformBy(transform);
				vertices[i] = (new Point2d(moved.X, moved.Y), vertices[i].Bulge, vertices[i].StartWidth, vertices[i].EndWidth);
			}
		}
	}
}
