// Stands in for the CAD application's COM application object, reached through dynamic: its active document.
namespace IntelliCAD.Interop
{
	public class ComApplication
	{
		internal ComApplication()
		{
		}

		public ComDocument ActiveDocument => new ComDocument();
	}
}
