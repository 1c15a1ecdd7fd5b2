// Stands in for the toolkit's table (Teigha.DatabaseServices.Table): its cells' text styles.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public partial class Table
	{
		readonly Dictionary<(int, int), ObjectId> textStyles = new Dictionary<(int, int), ObjectId>();

		/// <summary>The text style given to the cell; none (Null) until one is given.</summary>
		internal ObjectId TextStyleOf(int row, int column) => textStyles.TryGetValue((row, column), out ObjectId id) ? id : ObjectId.Null;

		internal void SetTextStyle(int row, int column, ObjectId id) => textStyles[(row, column)] = id;
	}
}
