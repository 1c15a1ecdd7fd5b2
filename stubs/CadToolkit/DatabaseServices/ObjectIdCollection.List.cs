// Stands in for the toolkit's id list (Teigha.DatabaseServices.ObjectIdCollection): read and changed by place.
namespace Teigha.DatabaseServices
{
	public partial class ObjectIdCollection
	{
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
