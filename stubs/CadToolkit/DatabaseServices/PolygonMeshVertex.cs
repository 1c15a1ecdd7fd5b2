// Stands in for the toolkit's polygon mesh vertex (Teigha.DatabaseServices.PolygonMeshVertex).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A vertex of a PolygonMesh, which owns it.</summary>
	public class PolygonMeshVertex : Entity
	{
		public PolygonMeshVertex() : base(IntPtr.Zero, true)
		{
		}

		public PolygonMeshVertex(Point3d position) : this()
		{
			Position = position;
		}

		public Point3d Position { get; set; }
	}
}
