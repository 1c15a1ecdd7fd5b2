// Stands in for the drawing toolkit's material texture (Teigha.GraphicsInterface.MaterialTexture).
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class MaterialTexture : RXObject
	{
		public MaterialTexture() : base(IntPtr.Zero, true)
		{
		}
	}
}
