// Stands in for the toolkit's object id list (Teigha.DatabaseServices.ObjectIdCollection).
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class ObjectIdCollection : Collection<ObjectId>
	{
	}
}
