// Stands in for the drawing toolkit's 2D geometric entity (Teigha.Geometry.Entity2d).
using System;
using Teigha.Runtime;

namespace Teigha.Geometry
{
	public abstract class Entity2d : DisposableWrapper
	{
		protected Entity2d() : base(IntPtr.Zero, true)
		{
		}
	}
}
