// Stands in for the toolkit's list of 32-bit integers (Teigha.Geometry.Int32Collection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class Int32Collection : Collection<int>
	{
		public Int32Collection()
		{
		}

		public Int32Collection(int[] values) : base(new List<int>(values))
		{
		}
	}
}
