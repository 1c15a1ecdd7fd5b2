// Stands in for the toolkit's object list (Teigha.DatabaseServices.DBObjectCollection).
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class DBObjectCollection : Collection<DBObject>
	{
	}
}
