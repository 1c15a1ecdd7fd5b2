// Stands in for the toolkit's 2D polyline (Teigha.DatabaseServices.Polyline2d): made from points, appending, reversing and straightening vertices.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Vertices given before the polyline is in a drawing are kept with it and join the drawing with it.
	/// The kind of polyline is kept; its segments are always those of its simple vertices (fitting a
	/// curve or spline through them is not rebuilt).
	/// </summary>
	public partial class Polyline2d
	{
		readonly List<Vertex2d> detached = new List<Vertex2d>();
		int insertAt = -1;

		public Polyline2d(Poly2dType type, Point3dCollection vertices, double elevation, bool closed, double startWidth, double endWidth, DoubleCollection bulges) : this()
		{
			PolyType = type;
			Elevation = elevation;
			Closed = closed;
			DefaultStartWidth = startWidth;
			DefaultEndWidth = endWidth;
			for (int i = 0; i < vertices.Count; i++)
				AppendVertex(new Vertex2d(vertices[i], bulges == null || i >= bulges.Count ? 0 : bulges[i], startWidth, endWidth, 0));
		}

		IEnumerable<Vertex2d> Vertices => vertices.Select(id => (Vertex2d)id.Open(OpenMode.ForRead)).Concat(detached);

		public ObjectId AppendVertex(Vertex2d vertexToAppend)
		{
			if (ObjectId.IsNull)
				detached.Add(vertexToAppend);
			else
				Take(vertexToAppend);
			return vertexToAppend.ObjectId;
		}

		internal override void Joined()
		{
			foreach (Vertex2d vertex in detached)
				Take(vertex);
			detached.Clear();
		}

		internal IEnumerable<Vertex2d> DetachedVertices => detached;
		internal IEnumerable<Vertex2d> AllVertices => Vertices;

		/// <summary>Puts the vertex after the given one; a null id puts it first.</summary>
		public ObjectId InsertVertexAt(ObjectId indexVertexId, Vertex2d newVertex)
		{
			int index = indexVertexId.IsNull ? 0 : vertices.IndexOf(indexVertexId) + 1;
			if (ObjectId.IsNull)
			{
				detached.Insert(System.Math.Min(index, detached.Count), newVertex);
				return newVertex.ObjectId;
			}
			insertAt = index;
			try
			{
				return Take(newVertex);
			}
			finally
			{
				insertAt = -1;
			}
		}

		/// <summary>Adds the vertex to the polyline's shape without putting it in the drawing.</summary>
		public void NonDBAppendVertex(Vertex2d vertexToAppend)
		{
			detached.Add(vertexToAppend);
		}

		/// <summary>The vertex's point in world coordinates: its position in the polyline's plane (normal and elevation).</summary>
		public Point3d VertexPosition(Vertex2d vertex)
		{
			return new Point3d(vertex.Position.X, vertex.Position.Y, Elevation).TransformBy(Matrix3d.PlaneToWorld(Normal));
		}

		public override void TransformBy(Matrix3d transform)
		{
			foreach (Vertex2d vertex in Vertices)
				vertex.Position = vertex.Position.TransformBy(transform);
		}

		public void ConvertToPolyType(Poly2dType newVal)
		{
			PolyType = newVal;
		}

		public void SplineFit()
		{
			PolyType = Poly2dType.CubicSplinePoly;
		}

		public void SplineFit(Poly2dType value, int segments)
		{
			PolyType = value;
		}

		public void CurveFit()
		{
			PolyType = Poly2dType.FitCurvePoly;
		}

		/// <summary>The same vertices the other way round; each segment keeps its arc, so its bulge turns sign and moves with it.</summary>
		public void ReverseCurve()
		{
			Vertex2d[] all = Vertices.ToArray();
			double[] bulges = all.Select(v => v.Bulge).ToArray();
			int count = all.Length;
			for (int i = 0; i < count; i++)
				all[count - 1 - i].Bulge = -bulges[((count - 2 - i) % count + count) % count];
			vertices.Reverse();
			detached.Reverse();
		}

		/// <summary>Makes it a simple polyline; the stand-in makes no fit vertices, so its vertices stay as they are.</summary>
		public void Straighten()
		{
			PolyType = Poly2dType.SimplePoly;
		}
	}
}
