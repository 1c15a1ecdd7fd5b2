// Stands in for the toolkit's typed value (Teigha.DatabaseServices.TypedValue): equal when code and value are (arrays by their items).
using System.Collections;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial struct TypedValue
	{
		public override bool Equals(object obj)
		{
			if (!(obj is TypedValue other) || other.TypeCode != TypeCode)
				return false;
			if (Value is IEnumerable items && !(Value is string) && other.Value is IEnumerable otherItems)
				return items.Cast<object>().SequenceEqual(otherItems.Cast<object>());
			return Equals(Value, other.Value);
		}

		public override int GetHashCode()
		{
			return TypeCode.GetHashCode() ^ (Value is string || !(Value is IEnumerable) ? Value?.GetHashCode() ?? 0 : 0);
		}

		public static bool operator ==(TypedValue a, TypedValue b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(TypedValue a, TypedValue b)
		{
			return !a.Equals(b);
		}
	}
}
