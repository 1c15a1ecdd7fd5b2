// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its runtime class.
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public RXClass GetRXClass()
		{
			return RXObject.GetClass(GetType());
		}
	}
}
