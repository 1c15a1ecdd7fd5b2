// Stands in for the CAD application's menu item (IntelliCAD.Windows.MenuItem): a text, its sub-items and its Click.
using System;

namespace IntelliCAD.Windows
{
	public class MenuItem
	{
		public MenuItem(string value)
		{
			Text = value;
		}

		public string Text { get; set; }
		public MenuItemCollection MenuItems { get; } = new MenuItemCollection();

		public event EventHandler Click;

		/// <summary>Runs the item as a pick of it does.</summary>
		internal void PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
		}
	}
}
