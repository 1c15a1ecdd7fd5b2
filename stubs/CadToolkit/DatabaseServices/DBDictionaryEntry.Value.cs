// Stands in for the toolkit's dictionary entry (Teigha.DatabaseServices.DBDictionaryEntry): its value under its other name.
namespace Teigha.DatabaseServices
{
	public partial struct DBDictionaryEntry
	{
		public ObjectId m_value => Value;
	}
}
