// Stands in for the drawing toolkit's material colour (Teigha.GraphicsInterface.MaterialColor).
using System;
using Teigha.Colors;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public partial class MaterialColor : DisposableWrapper
	{
		/// <summary>
		/// Here no native colour object is made.
		/// </summary>
		public MaterialColor(Method method, double factor, EntityColor color) : base(IntPtr.Zero, true)
		{
			Method = method;
			Factor = factor;
			Color = color;
		}

		public Method Method { get; }
		public double Factor { get; }
		public EntityColor Color { get; }
	}
}
