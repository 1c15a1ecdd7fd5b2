// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): its id and copying.
using System.Reflection;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		public ObjectId Id => ObjectId;

		/// <summary>Takes the other object's public read/write properties (an object of the same kind copies all its data this way).</summary>
		public void CopyFrom(DBObject other)
		{
			foreach (PropertyInfo property in other.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (property.CanRead && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0 && property.DeclaringType.IsInstanceOfType(this))
					property.SetValue(this, property.GetValue(other));
		}
	}
}
