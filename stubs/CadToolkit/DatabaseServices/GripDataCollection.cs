// Stands in for the toolkit's grip list (Teigha.DatabaseServices.GripDataCollection): the grips themselves, in order.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	public class GripDataCollection : List<GripData>
	{
		public bool IsReadOnly => false;
	}
}
