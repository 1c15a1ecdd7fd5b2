// Stands in for the toolkit's 3D polyline (Teigha.DatabaseServices.Polyline3d): made from points, vertices added, kinds of fit.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Vertices given before the polyline is in a database wait with it and go in with it. Spline
	/// and curve fitting keep the kind of polyline; its vertices stay where they are and the
	/// segments stay straight (the stand-in does not rebuild fitted vertices).
	/// </summary>
	public partial class Polyline3d
	{
		readonly List<PolylineVertex3d> waiting = new List<PolylineVertex3d>();
		int insertAt = -1;

		public Polyline3d(Poly3dType polyType, Point3dCollection vertices, bool closed) : this()
		{
			PolyType = polyType;
			Closed = closed;
			foreach (Point3d point in vertices)
				waiting.Add(new PolylineVertex3d(point));
		}

		/// <summary>Its vertices: those in the database, or those waiting to go in.</summary>
		IEnumerable<PolylineVertex3d> Vertices => ObjectId.IsNull ? waiting : vertices.Select(id => (PolylineVertex3d)id.Open(OpenMode.ForRead));

		internal override void Appended()
		{
			foreach (PolylineVertex3d vertex in waiting)
				Take(vertex);
			waiting.Clear();
		}

		public ObjectId AppendVertex(PolylineVertex3d vertexToAppend)
		{
			return InsertAt(vertices.Count, vertexToAppend);
		}

		/// <summary>Puts the vertex after the given one; a null id puts it first.</summary>
		public ObjectId InsertVertexAt(ObjectId indexVertexId, PolylineVertex3d newVertex)
		{
			return InsertAt(indexVertexId.IsNull ? 0 : vertices.IndexOf(indexVertexId) + 1, newVertex);
		}

		ObjectId InsertAt(int index, PolylineVertex3d vertex)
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

		public override double Area => Segments.Area;

		public double GetParameterAtDistance(double dist)
		{
			return ParameterAtDistance(dist);
		}

		/// <summary>The parameter of the point on the polyline nearest the given one.</summary>
		public double GetParameterAtPoint(Point3d point)
		{
			PolylineSegments segments = Segments;
			double best = 0, bestDistance = double.MaxValue;
			for (int i = 0; i < segments.Count; i++)
			{
				Vector3d along = segments.End(i) - segments.Start(i);
				double lengthSquared = along.DotProduct(along);
				double t = lengthSquared == 0 ? 0 : System.Math.Max(0, System.Math.Min(1, (point - segments.Start(i)).DotProduct(along) / lengthSquared));
				double distance = (segments.Start(i) + along * t).DistanceTo(point);
				if (distance < bestDistance)
				{
					bestDistance = distance;
					best = i + t;
				}
			}
			return best;
		}

		public override void TransformBy(Matrix3d transform)
		{
			foreach (PolylineVertex3d vertex in Vertices)
				vertex.Position = vertex.Position.TransformBy(transform);
		}

		public void ConvertToPolyType(Poly3dType newVal)
		{
			PolyType = newVal;
		}

		public void SplineFit()
		{
			PolyType = Poly3dType.CubicSplinePoly;
		}

		public void SplineFit(Poly3dType value, int segments)
		{
			PolyType = value;
		}

		public void Straighten()
		{
			PolyType = Poly3dType.SimplePoly;
		}
	}
}
