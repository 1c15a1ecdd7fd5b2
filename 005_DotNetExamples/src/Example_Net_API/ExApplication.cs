/*
 * Registers commands that use application-level services: a context menu attached to circles, a
 * listing of the status bar panes, and the print style path from preferences. The register and
 * unregister commands share one static field that holds the menu extension, so unregistering only
 * removes the extension the field holds at that moment. The click handlers each write a fixed
 * label to the active document's command line.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using IntelliCAD.ApplicationServices;
using IntelliCAD.Windows;
using IntelliCAD.EditorInput;
using IntelliCAD.Runtime;
using IntelliCAD.Interop;


namespace Example_Net_API
{
    public static class ExApplication
    {
        ////////////////////////////////////////////////////////////////
        // ExRegisterContextMenu
        // ExUnregisterContextMenu
        static ContextMenuExtension contextMenu = null;
        [CommandMethod("DOTNET_EXAMPLES", "ExRegisterContextMenu", "ExRegisterContextMenu", CommandFlags.Modal)]
        public static void ExRegisterContextMenu()
        {
            // Each call builds a fresh extension and overwrites the field, which keeps only the
            // latest one for ExUnregisterContextMenu to remove.
            contextMenu = new ContextMenuExtension();

            // This top-level item gets no click handler and serves as a submenu holding the two
            // child items below.
            MenuItem menuItem = new MenuItem("Test 1 submenu");
            contextMenu.MenuItems.Add(menuItem);

            MenuItem subItem1 = new MenuItem("Test 1-1");
            subItem1.Click += new EventHandler(Item11_Click);
            menuItem.MenuItems.Add(subItem1);
            MenuItem subItem2 = new MenuItem("Test 1-2");
            subItem2.Click += new EventHandler(Item12_Click);
            menuItem.MenuItems.Add(subItem2);

            MenuItem item2 = new MenuItem("Test 2");
            item2.Click += new EventHandler(Item2_Click);
            contextMenu.MenuItems.Add(item2);

            // The extension is bound to the runtime class of Circle, so the menu shows for circles
            // only; the same class lookup is needed again to remove it.
            Application.AddObjectContextMenuExtension(RXObject.GetClass(typeof(Circle)), contextMenu);
        }
        private static void Item11_Click(object sender, EventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage("\nTest 1-1\n");
        }
        private static void Item12_Click(object sender, EventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage("\nTest 1-2\n");
        }
        private static void Item2_Click(object sender, EventArgs e)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            ed.WriteMessage("\nTest 2\n");
        }
        [CommandMethod("DOTNET_EXAMPLES", "ExUnregisterContextMenu", "ExUnregisterContextMenu", CommandFlags.Modal)]
        public static void ExUnregisterContextMenu()
        {
            // The null check makes the command do nothing when no extension is stored, and
            // resetting the field makes a repeated call do nothing as well.
            if (contextMenu != null)
            {
                Application.RemoveObjectContextMenuExtension(RXObject.GetClass(typeof(Circle)), contextMenu);
                contextMenu = null;
            }
        }
        ////////////////////////////////////////////////////////////////
        // ExStatusBarCheck
        [CommandMethod("DOTNET_EXAMPLES", "ExStatusBarCheck", "ExStatusBarCheck", CommandFlags.Modal)]
        public static void ExStatusBarCheck()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            StatusBar sb = Application.StatusBar;
            ed.WriteMessage("\nPane count = {0}", sb.Panes.Count);
            // n counts only non-null panes, so with 5 panes of which one is null the lines read
            // 1/5 to 4/5 while the total still shows 5.
            int n = 0;
            foreach (Pane pane in sb.Panes)
            {
                if (pane != null)
                {
                    ed.WriteMessage("\nPane {0}/{1} \"{2}\" style = {3}", ++n, sb.Panes.Count, pane.Text, pane.Style);
                    // The coordinates pane is fetched again on every iteration and compared with
                    // the current pane; the match is tagged in the output.
                    if (pane.Equals(sb.GetDefaultPane(DefaultPane.Coordinates)))
                        ed.WriteMessage(" << coordinates");
                }
            }
        }

        ////////////////////////////////////////////////////////////////
        // ExPrinterStyleSheetDir
        [CommandMethod("DOTNET_EXAMPLES", "ExPrinterStyleSheetDir", "ExPrinterStyleSheetDir", CommandFlags.Modal)]
        public static void ExPrinterStyleSheetDir()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // The explicit cast is needed to reach the Files section and throws if Preferences
            // holds another type.
            ApplicationPreferences appPref = (ApplicationPreferences)Application.Preferences;
            ed.WriteMessage("PrinterStyleSheetDir is \"{0}\"", appPref.Files.PrintStylePath);
        }

        ////////////////////////////////////////////////////////////////
    }// ExApplication
}// namespace Example_Net_API
