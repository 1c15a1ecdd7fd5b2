// Stands in for the toolkit's list of objects (Teigha.DatabaseServices.DBObjectCollection).
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class DBObjectCollection : Collection<DBObject>
	{
	}
}
