// Stands in for the drawing toolkit's polyface mesh (Teigha.DatabaseServices.PolyFaceMesh): vertices and faces over them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>A mesh that owns its vertices and face records, in the order they were appended.</summary>
	public class PolyFaceMesh : Entity, IEnumerable<ObjectId>
	{
		readonly List<ObjectId> items = new List<ObjectId>();

		public PolyFaceMesh() : base(IntPtr.Zero, true)
		{
		}

		public int NumVertices => items.Count(id => id.Database.Find(id) is PolyFaceMeshVertex);
		public int NumFaces => items.Count(id => id.Database.Find(id) is FaceRecord);

		public ObjectId AppendVertex(PolyFaceMeshVertex vertex)
		{
			return Take(vertex);
		}

		public ObjectId AppendFaceRecord(FaceRecord face)
		{
			return Take(face);
		}

		internal override void Own(DBObject obj)
		{
			items.Add(obj.ObjectId);
		}

		public IEnumerator<ObjectId> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
