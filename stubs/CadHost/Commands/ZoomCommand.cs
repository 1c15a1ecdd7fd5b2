// Stands in for the CAD application's ZOOM command: the console shows no view, so it takes its option and changes nothing.
using IntelliCAD.EditorInput;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Commands
{
	static class ZoomCommand
	{
		[CommandMethod("ZOOM")]
		static void Zoom()
		{
			var options = new PromptPointOptions("\nSpecify corner of window or [All/Extents]: ") { AllowNone = true };
			options.Keywords.Add("All");
			options.Keywords.Add("Extents");
			Application.DocumentManager.MdiActiveDocument.Editor.GetPoint(options);
		}
	}
}
