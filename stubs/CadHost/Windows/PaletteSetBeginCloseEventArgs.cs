// Stands in for the CAD application's palette closing event arguments (IntelliCAD.Windows.PaletteSetBeginCloseEventArgs).
using System;

namespace IntelliCAD.Windows
{
	public class PaletteSetBeginCloseEventArgs : EventArgs
	{
		internal PaletteSetBeginCloseEventArgs()
		{
		}
	}
}
