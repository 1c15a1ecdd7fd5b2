// Stands in for the CAD application's object context menu (a right-click on an object): the console lists
// the items that plug-ins added for the object's class and runs the one typed.
using System;
using System.Collections.Generic;
using System.Linq;
using IntelliCAD.EditorInput;
using IntelliCAD.Windows;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Commands
{
	static class ContextMenuCommand
	{
		[CommandMethod("CONTEXTMENU")]
		static void ContextMenu()
		{
			Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;
			PromptEntityResult picked = editor.GetEntity("\nSelect object: ");
			if (picked.Status != PromptStatus.OK)
				return;
			RXClass rxClass = RXObject.GetClass(picked.ObjectId.Open(OpenMode.ForRead).GetType());
			var items = new List<(string Path, MenuItem Item)>();
			foreach (var extension in ApplicationServices.Application.ObjectContextMenus.Where(menu => rxClass.IsDerivedFrom(menu.Class)))
				Leaves(extension.Menu.MenuItems, "", items);
			if (items.Count == 0)
			{
				editor.WriteMessage("\nThe object has no context menu items.");
				return;
			}
			editor.WriteMessage("\nContext menu:" + String.Concat(items.Select(item => "\n  " + item.Path)));
			string input = editor.Ask("\nMenu item: ");
			if (String.IsNullOrEmpty(input))
				return;
			var chosen = items.FirstOrDefault(item => item.Item.Text.Equals(input, StringComparison.OrdinalIgnoreCase) || item.Path.Equals(input, StringComparison.OrdinalIgnoreCase));
			if (chosen.Item == null)
				editor.WriteMessage("\nNo menu item " + input + ".");
			else
				chosen.Item.PerformClick();
		}

		/// <summary>The items that run something (those with no sub-items), each with its path through the submenus.</summary>
		static void Leaves(MenuItemCollection menuItems, string path, List<(string, MenuItem)> items)
		{
			foreach (MenuItem item in menuItems)
				if (item.MenuItems.Count == 0)
					items.Add((path + item.Text, item));
				else
					Leaves(item.MenuItems, path + item.Text + " > ", items);
		}
	}
}
