// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its data links.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId DataLinkDictionaryId => NamedDictionary("ACAD_DATALINK");
		public DataLinkManager DataLinkManager => new DataLinkManager(this);
	}
}
