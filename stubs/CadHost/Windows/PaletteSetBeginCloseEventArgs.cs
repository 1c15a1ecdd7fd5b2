// Stands in for the CAD application's palette set closing event (IntelliCAD.Windows): its arguments, which can veto the close, and its handler.
using System;

namespace IntelliCAD.Windows
{
	public delegate void PaletteSetBeginCloseEventHandler(object sender, PaletteSetBeginCloseEventArgs e);

	public class PaletteSetBeginCloseEventArgs : EventArgs
	{
		internal PaletteSetBeginCloseEventArgs()
		{
		}

		internal bool Vetoed { get; private set; }

		/// <summary>Keeps the palette set open.</summary>
		public void Veto()
		{
			Vetoed = true;
		}
	}
}
