// Stands in for the CAD application's application object (IntelliCAD.ApplicationServices.Application): its
// documents, object context menus, status bar and preferences.
using System.Collections.Generic;
using IntelliCAD.Interop;
using IntelliCAD.Windows;
using Teigha.Runtime;

namespace IntelliCAD.ApplicationServices
{
	public static partial class Application
	{
		/// <summary>The context menu extensions added for each class of object, in the order added.</summary>
		internal static readonly List<(RXClass Class, ContextMenuExtension Menu)> ObjectContextMenus = new List<(RXClass, ContextMenuExtension)>();

		public static DocumentCollection DocumentManager => Core.Application.DocumentManager;

		public static StatusBar StatusBar { get; } = new StatusBar();

		/// <summary>The preferences object; its type is ApplicationPreferences.</summary>
		public static object Preferences { get; } = new ApplicationPreferences();

		/// <summary>Adds the menu to the context menu of the objects of the class (and of its derived classes).</summary>
		public static void AddObjectContextMenuExtension(RXClass rxClass, ContextMenuExtension menuExtension)
		{
			ObjectContextMenus.Add((rxClass, menuExtension));
		}

		public static void RemoveObjectContextMenuExtension(RXClass rxClass, ContextMenuExtension menuExtension)
		{
			ObjectContextMenus.Remove((rxClass, menuExtension));
		}
	}
}
