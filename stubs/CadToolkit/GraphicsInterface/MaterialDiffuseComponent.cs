// Stands in for the drawing toolkit's diffuse part of a material (Teigha.GraphicsInterface.MaterialDiffuseComponent).
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public partial class MaterialDiffuseComponent : DisposableWrapper
	{
		public MaterialDiffuseComponent(MaterialColor color, MaterialMap map) : base(IntPtr.Zero, true)
		{
			Color = color;
			Map = map;
		}

		public MaterialColor Color { get; }
		public MaterialMap Map { get; }
	}
}
