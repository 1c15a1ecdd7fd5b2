// Stands in for the CAD application's documents (IntelliCAD.ApplicationServices.DocumentCollection): their events, beside DocumentCollection.cs.
namespace IntelliCAD.ApplicationServices
{
	public partial class DocumentCollection
	{
		/// <summary>The console host opens its drawing before it loads the plug-ins and closes it when it ends, so these events do not come.</summary>
		public event DocumentCollectionEventHandler DocumentBecameCurrent;
		public event DocumentCollectionEventHandler DocumentCreated;
		public event DocumentCollectionEventHandler DocumentToBeDestroyed;
	}
}
