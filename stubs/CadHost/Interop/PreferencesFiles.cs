// Stands in for the CAD application's file preferences (IntelliCAD.Interop.PreferencesFiles): the folders it searches, the host's defaults.
using System;
using System.IO;

namespace IntelliCAD.Interop
{
	public class PreferencesFiles
	{
		internal PreferencesFiles()
		{
		}

		/// <summary>Where print style tables are kept: PrintStyles under the user's application data.</summary>
		public string PrintStylePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CadHost", "PrintStyles");
	}
}
