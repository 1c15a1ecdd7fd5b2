// Stands in for the toolkit's typed value (Teigha.DatabaseServices.TypedValue): a type code and a value.
namespace Teigha.DatabaseServices
{
	public struct TypedValue
	{
		public TypedValue(int typeCode, object value)
		{
			TypeCode = (short)typeCode;
			Value = value;
		}

		public short TypeCode { get; }
		public object Value { get; }
	}
}
