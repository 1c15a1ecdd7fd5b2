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
	/// on standard input until the input ends.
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
			while ((line = CommandLine.Read("\nCommand: ")) != null)
				commands.Run(line.Trim());
			commands.Terminate();
			return 0;
		}
	}
}
