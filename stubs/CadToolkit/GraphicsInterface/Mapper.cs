// Stands in for the drawing toolkit's material mapper (Teigha.GraphicsInterface.Mapper).
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	/// <summary>How a material's map lies on a surface: projection, tiling in u and v, placement and transform.</summary>
	public class Mapper : DisposableWrapper
	{
		public Mapper() : this(Projection.InheritProjection, Tiling.InheritTiling, Tiling.InheritTiling, AutoTransform.InheritAutoTransform, Matrix3d.Identity)
		{
		}

		public Mapper(Projection projection, Tiling uTiling, Tiling vTiling, AutoTransform autoTransform, Matrix3d transform) : base(IntPtr.Zero, true)
		{
			Projection = projection;
			UTiling = uTiling;
			VTiling = vTiling;
			AutoTransform = autoTransform;
			Transform = transform;
		}

		public Projection Projection { get; set; }
		public Tiling UTiling { get; set; }
		public Tiling VTiling { get; set; }
		public AutoTransform AutoTransform { get; set; }
		public Matrix3d Transform { get; set; }
	}
}
