// Stands in for the toolkit's table row (Teigha.DatabaseServices.Row).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A row of a table: its height is the table's.</summary>
	public class Row
	{
		readonly List<double> heights;
		readonly int index;

		internal Row(List<double> heights, int index)
		{
			this.heights = heights;
			this.index = index;
		}

		public double Height
		{
			get => heights[index];
			set => heights[index] = value;
		}
	}
}
