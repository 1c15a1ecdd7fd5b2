// Stands in for the CAD application's XREF command: its subcommands on external references, each raising the
// document's events. An external reference is a block named after its drawing file, which holds the file's
// path; the stand-in reads no contents into it, so binding, reloading and unloading change nothing else.
using System;
using System.IO;
using System.Linq;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Commands
{
	static class XrefCommand
	{
		[CommandMethod("XREF")]
		static void Xref()
		{
			Document document = Application.DocumentManager.MdiActiveDocument;
			Editor editor = document.Editor;
			var subcommands = new KeywordCollection();
			foreach (string name in new[] { "Attach", "Overlay", "Detach", "Bind", "Reload", "Unload", "Path" })
				subcommands.Add(name);
			string input = editor.Ask("\nEnter an option [Attach/Overlay/Detach/Bind/Reload/Unload/Path]: ");
			string subcommand = String.IsNullOrEmpty(input) ? null : subcommands.Match(input);
			if (subcommand == null)
				return;
			Database database = document.Database;
			var blocks = (BlockTable)database.BlockTableId.Open(OpenMode.ForRead);
			if (subcommand == "Attach" || subcommand == "Overlay")
			{
				string path = editor.Ask("\nDrawing file to attach: ");
				if (String.IsNullOrEmpty(path))
					return;
				if (!File.Exists(path))
				{
					editor.WriteMessage("\nFile not found: " + path);
					return;
				}
				document.RunXrefSubcommand(subcommand, ObjectId.Null, path, () => blocks.Add(new BlockTableRecord { Name = Path.GetFileNameWithoutExtension(path), PathName = path }));
				return;
			}
			string blockName = editor.Ask("\nName of the external reference: ");
			ObjectId blockId = String.IsNullOrEmpty(blockName) ? ObjectId.Null : blocks.FirstOrDefault(id => id.Open(OpenMode.ForRead) is BlockTableRecord block &&
				block.PathName.Length > 0 && String.Equals(block.Name, blockName, StringComparison.OrdinalIgnoreCase));
			if (blockId.IsNull)
			{
				editor.WriteMessage("\nNo external reference named " + blockName + ".");
				return;
			}
			string newPath = subcommand == "Path" ? editor.Ask("\nNew path: ") : null;
			if (subcommand == "Path" && String.IsNullOrEmpty(newPath))
				return;
			document.RunXrefSubcommand(subcommand, blockId, newPath, () =>
			{
				if (subcommand == "Detach")
					blockId.Open(OpenMode.ForWrite).Erase();
				else if (subcommand == "Path")
					((BlockTableRecord)blockId.Open(OpenMode.ForWrite)).PathName = newPath;
			});
		}
	}
}
