// Stands in for the drawing toolkit's knot list (Teigha.Geometry.KnotCollection).
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	/// <summary>A curve's knots.</summary>
	public class KnotCollection : Collection<double>
	{
		public KnotCollection()
		{
		}

		public double Tolerance { get; set; } = 1e-9;
	}
}
