// Stands in for the CAD application's documents (IntelliCAD.ApplicationServices.DocumentCollection): the console host has one.
namespace IntelliCAD.ApplicationServices
{
	public partial class DocumentCollection
	{
		internal DocumentCollection()
		{
		}

		public Document MdiActiveDocument { get; internal set; }
	}
}
