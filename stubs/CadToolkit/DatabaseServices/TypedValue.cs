// Stands in for the toolkit's typed value (Teigha.DatabaseServices.TypedValue): a type code and a value.
using System;
using System.Globalization;

namespace Teigha.DatabaseServices
{
	public partial struct TypedValue
	{
		public TypedValue(int typeCode, object value)
		{
			TypeCode = (short)typeCode;
			Value = value;
		}

		public TypedValue(int typeCode) : this(typeCode, null)
		{
		}

		public short TypeCode { get; }
		public object Value { get; }

		/// <summary>(type code,value), the value written as the invariant culture writes it.</summary>
		public override string ToString()
		{
			return "(" + TypeCode + "," + Convert.ToString(Value, CultureInfo.InvariantCulture) + ")";
		}
	}
}
