// Stands in for the toolkit's table column (Teigha.DatabaseServices.Column).
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>A column of a table: its width is the table's.</summary>
	public class Column
	{
		readonly List<double> widths;
		readonly int index;

		internal Column(List<double> widths, int index)
		{
			this.widths = widths;
			this.index = index;
		}

		public double Width
		{
			get => widths[index];
			set => widths[index] = value;
		}
	}
}
