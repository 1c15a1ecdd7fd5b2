// Stands in for the toolkit's 3D polyline (Teigha.DatabaseServices.Polyline3d): made from points, appending, reversing and straightening vertices.
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Vertices given before the polyline is in a drawing are kept with it and join the drawing with it.
	/// The kind of polyline is kept; its segments are always the straight ones between its vertices
	/// (fitting a spline through them is not rebuilt).
	/// </summary>
	public partial class Polyline3d
	{
		readonly List<PolylineVertex3d> detached = new List<PolylineVertex3d>();
		int insertAt = -1;

		public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed) : this()
		{
			PolyType = type;
			Closed = closed;
			foreach (Point3d point in vertices)
				AppendVertex(new PolylineVertex3d(point));
		}

		IEnumerable<PolylineVertex3d> Vertices => vertices.Select(id => (PolylineVertex3d)id.Open(OpenMode.ForRead)).Concat(detached);

		public ObjectId AppendVertex(PolylineVertex3d vertexToAppend)
		{
			if (ObjectId.IsNull)
				detached.Add(vertexToAppend);
			else
				Take(vertexToAppend);
			return vertexToAppend.ObjectId;
		}

		internal override void Joined()
		{
			foreach (PolylineVertex3d vertex in detached)
				Take(vertex);
			detached.Clear();
		}

		/// <summary>Puts the vertex after the given one; a null id puts it first.</summary>
		public ObjectId InsertVertexAt(ObjectId indexVertexId, PolylineVertex3d newVertex)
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

		public void ReverseCurve()
		{
			vertices.Reverse();
			detached.Reverse();
		}

		/// <summary>Makes it a simple polyline; the stand-in makes no fit vertices, so its vertices stay as they are.</summary>
		public void Straighten()
		{
			PolyType = Poly3dType.SimplePoly;
		}
	}
}
