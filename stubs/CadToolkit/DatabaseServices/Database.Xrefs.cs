// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): loading its external references.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Loads each external reference block's drawing from its file.</summary>
		public void ReloadXrefs(ObjectIdCollection xrefBlockIds)
		{
			foreach (ObjectId id in xrefBlockIds)
				((BlockTableRecord)Find(id)).LoadXref();
		}
	}
}
