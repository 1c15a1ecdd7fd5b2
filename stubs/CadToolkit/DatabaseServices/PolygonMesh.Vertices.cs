// Stands in for the toolkit's polygon mesh (Teigha.DatabaseServices.PolygonMesh): made from points, its vertices, straightened and moved.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Vertices given before the mesh is in a drawing are kept with it and join the drawing with it; row by row, M rows of N.</summary>
	public partial class PolygonMesh : IEnumerable<ObjectId>
	{
		readonly List<ObjectId> vertices = new List<ObjectId>();
		readonly List<PolygonMeshVertex> detached = new List<PolygonMeshVertex>();

		public PolygonMesh(PolyMeshType pType, int mSize, int nSize, Point3dCollection vertices, bool isMClosed, bool isNClosed) : this()
		{
			PolyMeshType = pType;
			MSize = mSize;
			NSize = nSize;
			IsMClosed = isMClosed;
			IsNClosed = isNClosed;
			foreach (Point3d point in vertices)
				AppendVertex(new PolygonMeshVertex(point));
		}

		IEnumerable<PolygonMeshVertex> Vertices => vertices.Select(id => (PolygonMeshVertex)id.Open(OpenMode.ForRead)).Concat(detached);

		public ObjectId AppendVertex(PolygonMeshVertex vertexToAppend)
		{
			if (ObjectId.IsNull)
				detached.Add(vertexToAppend);
			else
				Take(vertexToAppend);
			return vertexToAppend.ObjectId;
		}

		internal override void Own(DBObject obj)
		{
			vertices.Add(obj.ObjectId);
		}

		internal override void Joined()
		{
			foreach (PolygonMeshVertex vertex in detached)
				Take(vertex);
			detached.Clear();
		}

		/// <summary>Makes it a simple mesh; the stand-in makes no smoothed vertices, so its vertices stay as they are.</summary>
		public void Straighten()
		{
			PolyMeshType = PolyMeshType.SimpleMesh;
		}

		public override void TransformBy(Matrix3d transform)
		{
			foreach (PolygonMeshVertex vertex in Vertices)
				vertex.Position = vertex.Position.TransformBy(transform);
		}

		internal override IEnumerable<Point3d> DefiningPoints => Vertices.Select(v => v.Position);

		public IEnumerator<ObjectId> GetEnumerator()
		{
			return vertices.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
