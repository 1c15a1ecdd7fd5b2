// Stands in for the toolkit's surface entity (Teigha.DatabaseServices.Surface).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A surface. Surface modelling is not rebuilt: a surface has no body, and so no perimeter.</summary>
	public class Surface : Entity
	{
		public Surface() : base(IntPtr.Zero, true)
		{
		}

		public int UIsoLineDensity { get; set; }
		public int VIsoLineDensity { get; set; }
		public double Perimeter => 0;
	}
}
