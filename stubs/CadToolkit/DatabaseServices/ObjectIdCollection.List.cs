// Stands in for the toolkit's id list (Teigha.DatabaseServices.ObjectIdCollection): made from ids, and read by place.
namespace Teigha.DatabaseServices
{
	public partial class ObjectIdCollection
	{
		public ObjectIdCollection(ObjectId[] values) : this()
		{
			ids.AddRange(values);
		}

		public ObjectId this[int index]
		{
			get => ids[index];
			set => ids[index] = value;
		}

		public bool Contains(ObjectId value)
		{
			return ids.Contains(value);
		}

		public void Remove(ObjectId value)
		{
			ids.Remove(value);
		}
	}
}
