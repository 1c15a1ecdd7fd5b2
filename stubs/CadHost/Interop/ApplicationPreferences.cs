// Stands in for the CAD application's preferences object (IntelliCAD.Interop.ApplicationPreferences).
namespace IntelliCAD.Interop
{
	public class ApplicationPreferences
	{
		internal ApplicationPreferences()
		{
		}

		public PreferencesFiles Files { get; } = new PreferencesFiles();
	}
}
