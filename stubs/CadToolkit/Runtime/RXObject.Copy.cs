// Stands in for the toolkit's RXObject (Teigha.Runtime.RXObject): taking another object's data.
using System.Reflection;

namespace Teigha.Runtime
{
	public abstract partial class RXObject
	{
		/// <summary>Takes the other object's data: each field of an object of the same kind (database objects take what their file holds).</summary>
		public virtual void CopyFrom(RXObject source)
		{
			if (source.GetType() != GetType())
				throw new Exception(ErrorStatus.NotApplicable);
			for (System.Type type = GetType(); type != typeof(RXObject); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsInitOnly)
						field.SetValue(this, field.GetValue(source));
		}
	}
}
