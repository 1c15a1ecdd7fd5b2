// Stands in for the toolkit's list of a table cell's style overrides (Teigha.DatabaseServices.CellStyleMap).
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class CellStyleMap : Collection<string>
	{
		internal CellStyleMap()
		{
		}
	}
}
