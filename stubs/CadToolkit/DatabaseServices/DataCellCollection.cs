// Stands in for the toolkit's row of data table cells (Teigha.DatabaseServices.DataCellCollection).
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class DataCellCollection : Collection<DataCell>
	{
	}
}
