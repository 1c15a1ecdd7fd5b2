// Stands in for the CAD application's menu items (IntelliCAD.Windows.MenuItemCollection).
using System.Collections.ObjectModel;

namespace IntelliCAD.Windows
{
	public class MenuItemCollection : Collection<MenuItem>
	{
	}
}
