// Stands in for the CAD application's palette set styles (IntelliCAD.Windows.PaletteSetStyles).
using System;

namespace IntelliCAD.Windows
{
	[Flags]
	public enum PaletteSetStyles
	{
		ShowPropertiesMenu = 1,
		ShowAutoHideButton = 2,
		ShowCloseButton = 8
	}
}
