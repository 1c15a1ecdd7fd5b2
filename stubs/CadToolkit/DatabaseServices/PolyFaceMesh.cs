// Stands in for the toolkit's polyface mesh (Teigha.DatabaseServices.PolyFaceMesh).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A mesh of faces; the stand-in's meshes hold no vertices or faces.</summary>
	public class PolyFaceMesh : Entity
	{
		public PolyFaceMesh() : base(IntPtr.Zero, true)
		{
		}

		public int NumVertices => 0;
		public int NumFaces => 0;
	}
}
