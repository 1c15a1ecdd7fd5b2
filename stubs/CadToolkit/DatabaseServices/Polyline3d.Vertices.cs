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
