// Stands in for the drawing toolkit's 3D geometric entity (Teigha.Geometry.Entity3d).
using System;
using Teigha.Runtime;

namespace Teigha.Geometry
{
	public abstract class Entity3d : DisposableWrapper
	{
		protected Entity3d() : base(IntPtr.Zero, true)
		{
		}

		public virtual Entity3d TransformBy(Matrix3d transform)
		{
			return this;
		}

		public virtual bool IsOn(Point3d point)
		{
			return IsOn(point, Tolerance.Global);
		}

		public virtual bool IsOn(Point3d point, Tolerance tolerance)
		{
			return false;
		}
	}
}
