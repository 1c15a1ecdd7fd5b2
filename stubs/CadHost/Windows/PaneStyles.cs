// Stands in for the CAD application's pane styles (IntelliCAD.Windows.PaneStyles).
using System;

namespace IntelliCAD.Windows
{
	[Flags]
	public enum PaneStyles
	{
		Normal = 1,
		Stretch = 2
	}
}
