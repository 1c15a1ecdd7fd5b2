// Stands in for the drawing toolkit's viewport seen by drawables (Teigha.GraphicsInterface.Viewport).
using System;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	/// <summary>A view of the drawing; unset, it looks down the Z axis.</summary>
	public partial class Viewport : RXObject
	{
		protected Viewport() : base(IntPtr.Zero, true)
		{
		}

		public virtual Vector3d ViewDirection => Vector3d.ZAxis;
	}
}
