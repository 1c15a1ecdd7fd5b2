// Stands in for the toolkit's row of a block properties table (Teigha.DatabaseServices.BlockPropertiesTableRow).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A row: its value for each column of the table, by the column's place.</summary>
	public class BlockPropertiesTableRow
	{
		readonly List<ResultBuffer> values;

		internal BlockPropertiesTableRow(IEnumerable<ResultBuffer> values)
		{
			this.values = new List<ResultBuffer>(values);
		}

		public ResultBuffer this[int index]
		{
			get => values[index];
			set => values[index] = value;
		}

		public void CopyTo(ResultBuffer[] array, int index)
		{
			values.CopyTo(array, index);
		}
	}
}
