// Stands in for the CAD application's COM document object: its utility object.
namespace IntelliCAD.Interop
{
	public class ComDocument
	{
		internal ComDocument()
		{
		}

		public ComUtility Utility => new ComUtility();
	}
}
