// Stands in for the CAD application's document event handler (IntelliCAD.ApplicationServices.DocumentCollectionEventHandler).
namespace IntelliCAD.ApplicationServices
{
	public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
}
