// Stands in for the toolkit's 2D polyline (Teigha.DatabaseServices.Polyline2d): made from points, vertices added, kinds of fit.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Vertices given before the polyline is in a database wait with it and go in with it; one added
	/// with NonDBAppendVertex stays out of the database. Spline and curve fitting keep the kind of
	/// polyline; its vertices stay where they are (the stand-in does not rebuild fitted vertices).
	/// </summary>
	public partial class Polyline2d
	{
		readonly List<Vertex2d> waiting = new List<Vertex2d>();
		int insertAt = -1;

		public Polyline2d(Poly2dType type, Point3dCollection vertices, double elevation, bool closed, double startWidth, double endWidth, DoubleCollection bulges) : this()
		{
			PolyType = type;
			Elevation = elevation;
			Closed = closed;
			DefaultStartWidth = startWidth;
			DefaultEndWidth = endWidth;
			for (int i = 0; i < vertices.Count; i++)
				waiting.Add(new Vertex2d(vertices[i], bulges != null && i < bulges.Count ? bulges[i] : 0, startWidth, endWidth, 0));
		}

		/// <summary>Its vertices: those in the database, or those waiting to go in; then those kept out of it.</summary>
		IEnumerable<Vertex2d> Vertices => ObjectId.IsNull ? waiting : vertices.Select(id => (Vertex2d)id.Open(OpenMode.ForRead)).Concat(waiting);

		internal IEnumerable<Vertex2d> WaitingVertices => waiting;
		internal IEnumerable<Vertex2d> AllVertices => Vertices;

		internal override void Appended()
		{
			foreach (Vertex2d vertex in waiting)
				Take(vertex);
			waiting.Clear();
		}

		public ObjectId AppendVertex(Vertex2d vertexToAppend)
		{
			return InsertAt(vertices.Count, vertexToAppend);
		}

		/// <summary>Puts the vertex after the given one; a null id puts it first.</summary>
		public ObjectId InsertVertexAt(ObjectId indexVertexId, Vertex2d newVertex)
		{
			return InsertAt(indexVertexId.IsNull ? 0 : vertices.IndexOf(indexVertexId) + 1, newVertex);
		}

		/// <summary>Adds the vertex to the polyline's shape without putting it in the database.</summary>
		public void NonDBAppendVertex(Vertex2d vertexToAppend)
		{
			waiting.Add(vertexToAppend);
		}

		ObjectId InsertAt(int index, Vertex2d vertex)
		{
			if (ObjectId.IsNull)
			{
				waiting.Insert(index > waiting.Count ? waiting.Count : index, vertex);
				return ObjectId.Null;
			}
			insertAt = index;
			try
			{
				return Take(vertex);
			}
			finally
			{
				insertAt = -1;
			}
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

		public void Straighten()
		{
			PolyType = Poly2dType.SimplePoly;
		}
	}
}
