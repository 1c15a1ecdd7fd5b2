// Stands in for the drawing toolkit's number list (Teigha.Geometry.DoubleCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class DoubleCollection : Collection<double>
	{
		public DoubleCollection()
		{
		}

		public DoubleCollection(double[] values) : base(new List<double>(values))
		{
		}
	}
}
