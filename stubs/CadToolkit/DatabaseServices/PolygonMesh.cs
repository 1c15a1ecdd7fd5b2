// Stands in for the toolkit's polygon mesh (Teigha.DatabaseServices.PolygonMesh).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>An M by N mesh of the PolygonMeshVertex objects it owns (see PolygonMesh.Vertices.cs).</summary>
	public partial class PolygonMesh : Entity
	{
		public PolygonMesh() : base(IntPtr.Zero, true)
		{
		}

		public PolyMeshType PolyMeshType { get; set; }
		public int MSize { get; set; }
		public int NSize { get; set; }
		public bool IsMClosed { get; set; }
		public bool IsNClosed { get; set; }
		public int MSurfaceDensity { get; set; }
		public int NSurfaceDensity { get; set; }
	}
}
