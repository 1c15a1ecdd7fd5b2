// Stands in for the drawing toolkit's mesh of faces (Teigha.BoundaryRepresentation.Mesh2d).
using System;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.BoundaryRepresentation
{
	/// <summary>The mesh of the filter's boundaries; the stand-in's boundaries have no faces, so it has no elements.</summary>
	public class Mesh2d : DisposableWrapper
	{
		public Mesh2d(Mesh2dFilter filter) : base(IntPtr.Zero, true)
		{
		}

		public IEnumerable<Element2d> Element2ds => new Element2d[0];
	}
}
