// Stands in for the CAD application's COM utility object: the command line.
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Interop
{
	public class ComUtility
	{
		internal ComUtility()
		{
		}

		/// <summary>Writes the text on the command line.</summary>
		public void Prompt(string message)
		{
			Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(message);
		}
	}
}
