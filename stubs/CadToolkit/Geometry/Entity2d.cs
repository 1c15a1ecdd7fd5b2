// Stands in for the drawing toolkit's 2D geometric entity (Teigha.Geometry.Entity2d).
using System;
using Teigha.Runtime;

namespace Teigha.Geometry
{
	/// <summary>Moves, turns, scales and mirrors go through TransformBy, which each entity that has points overrides.</summary>
	public abstract class Entity2d : DisposableWrapper
	{
		protected Entity2d() : base(IntPtr.Zero, true)
		{
		}

		public virtual Entity2d TransformBy(Matrix2d transform)
		{
			return this;
		}

		public Entity2d TranslateBy(Vector2d translateVector)
		{
			return TransformBy(Matrix2d.Displacement(translateVector));
		}

		public Entity2d RotateBy(double angle, Point2d wrtPoint)
		{
			return TransformBy(Matrix2d.Rotation(angle, wrtPoint));
		}

		public Entity2d ScaleBy(double scaleFactor, Point2d wrtPoint)
		{
			return TransformBy(Matrix2d.Scaling(scaleFactor, wrtPoint));
		}

		public Entity2d Mirror(Line2d line)
		{
			return TransformBy(Matrix2d.Mirroring(line));
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
