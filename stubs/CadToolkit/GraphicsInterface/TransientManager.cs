// Stands in for the toolkit's transient graphics (Teigha.GraphicsInterface.TransientManager): it keeps the
// transients added and draws each once, through the overrules that apply; nothing is rendered.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
	public enum TransientDrawingMode
	{
		DirectTopmost,
		DirectShortTerm
	}

	public sealed partial class TransientManager : Runtime.DisposableWrapper
	{
		readonly List<(Drawable Drawable, TransientDrawingMode Mode, int SubDrawingMode)> transients = new List<(Drawable, TransientDrawingMode, int)>();

		TransientManager() : base(System.IntPtr.Zero, true)
		{
		}

		public static TransientManager CurrentTransientManager { get; } = new TransientManager();

		public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
		{
			transients.Add((drawable, mode, subDrawingMode));
			return new WorldDraw().Draw(drawable);
		}

		/// <summary>Erases the transients added with this mode and subdrawing mode.</summary>
		public void EraseTransients(TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
		{
			transients.RemoveAll(t => t.Mode == mode && t.SubDrawingMode == subDrawingMode);
		}
	}
}
