// Stands in for the toolkit's id list (Teigha.DatabaseServices.ObjectIdCollection): made from an array.
namespace Teigha.DatabaseServices
{
	public partial class ObjectIdCollection
	{
		public ObjectIdCollection(ObjectId[] values) : this()
		{
			ids.AddRange(values);
		}
	}
}
