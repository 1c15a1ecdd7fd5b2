// Stands in for the CAD application's palette set styles (IntelliCAD.Windows.PaletteSetStyles).
using System;

namespace IntelliCAD.Windows
{
	[Flags]
	public enum PaletteSetStyles
	{
		ShowPropertiesMenu = 2,
		ShowAutoHideButton = 4,
		ShowCloseButton = 8
	}
}
