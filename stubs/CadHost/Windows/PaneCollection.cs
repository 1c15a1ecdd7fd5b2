// Stands in for the CAD application's status bar panes (IntelliCAD.Windows.PaneCollection).
using System.Collections.ObjectModel;

namespace IntelliCAD.Windows
{
	public class PaneCollection : Collection<Pane>
	{
	}
}
