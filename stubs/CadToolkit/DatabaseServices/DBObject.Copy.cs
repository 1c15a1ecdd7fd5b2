// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its id and copying.
using System.Reflection;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public override ObjectId Id => ObjectId;

		/// <summary>Takes the other object's data: the properties its drawing file holds (see DwgFile) that have a value and that this kind of object has too.</summary>
		public void CopyFrom(DBObject other)
		{
			foreach (PropertyInfo property in DwgFile.Saved(other.GetType()))
			{
				object value = property.GetValue(other);
				if (value != null && property.DeclaringType.IsInstanceOfType(this))
					property.SetValue(this, value);
			}
		}
	}
}
