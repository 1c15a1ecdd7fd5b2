// Stands in for the CAD application's documents (IntelliCAD.ApplicationServices.DocumentCollection): their count and events, beside DocumentCollection.cs.
namespace IntelliCAD.ApplicationServices
{
	public partial class DocumentCollection
	{
		/// <summary>The console host has its one drawing open from its start to its end, so the events of drawings opening, closing and becoming current do not come.</summary>
		public event DocumentCollectionEventHandler DocumentBecameCurrent;
		public event DocumentCollectionEventHandler DocumentCreated;
		public event DocumentCollectionEventHandler DocumentToBeDestroyed;

		public int Count => MdiActiveDocument == null ? 0 : 1;
	}
}
