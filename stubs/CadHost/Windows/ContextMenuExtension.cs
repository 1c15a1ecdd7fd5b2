// Stands in for the CAD application's context menu extension (IntelliCAD.Windows.ContextMenuExtension): items added to a context menu.
namespace IntelliCAD.Windows
{
	public class ContextMenuExtension
	{
		public MenuItemCollection MenuItems { get; } = new MenuItemCollection();
	}
}
