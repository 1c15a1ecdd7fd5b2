// Stands in for the drawing toolkit's vertex of a polyface mesh (Teigha.DatabaseServices.PolyFaceMeshVertex).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class PolyFaceMeshVertex : Entity
	{
		public PolyFaceMeshVertex() : base(IntPtr.Zero, true)
		{
		}

		public PolyFaceMeshVertex(Point3d position) : this()
		{
			Position = position;
		}

		public Point3d Position { get; set; }
	}
}
