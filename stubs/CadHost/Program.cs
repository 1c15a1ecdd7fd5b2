// Stands in for the CAD application's program: a console host for the plug-ins.
using System;
using System.IO;
using System.Linq;
using IntelliCAD.ApplicationServices;
using IntelliCAD.Interop;
using IntelliCAD.Runtime;
using Teigha.DatabaseServices;

namespace IntelliCAD
{
	/// <summary>
	/// CadHost [drawing] plugin.dll...: opens the drawing (the toolkit stand-in's file format) or a new
	/// one, loads each plug-in and calls its IExtensionApplication.Initialize, then runs the commands typed
	/// on standard input until the input ends, and closes the drawings. While it waits for a command the
	/// application is idle.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			string drawing = args.FirstOrDefault(arg => !arg.EndsWith(".dll", StringComparison.OrdinalIgnoreCase));
			var database = new Database(drawing == null, false);
			if (drawing != null)
				database.ReadDwgFile(Path.GetFullPath(drawing), FileShare.Read, true, "");
			ApplicationServices.Core.Application.DocumentManager.Close();
			ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = new Document(database);
			HostApplicationServices.Current = new DatabaseServices.HostServices();

			var commands = new CommandTable();
			foreach (string plugin in args.Where(arg => arg != drawing))
				commands.Load(plugin);
			string line;
			while (true)
			{
				ApplicationServices.Core.Application.OnIdle();
				if ((line = CommandLine.Read("\nCommand: ")) == null)
					break;
				commands.Run(line.Trim());
			}
			// At the end of the session each drawing closes; a veto of its handlers is told, but the input is over.
			foreach (Document document in ApplicationServices.Core.Application.DocumentManager)
				document.Close();
			commands.Terminate();
			return 0;
		}
	}
}
