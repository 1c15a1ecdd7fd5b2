// Stands in for the toolkit's result buffer enumerator (Teigha.DatabaseServices.ResultBufferEnumerator).
namespace Teigha.DatabaseServices
{
	public class ResultBufferEnumerator
	{
		readonly TypedValue[] values;
		int index = -1;

		internal ResultBufferEnumerator(TypedValue[] values)
		{
			this.values = values;
		}

		public TypedValue Current => values[index];

		public bool MoveNext()
		{
			return ++index < values.Length;
		}
	}
}
