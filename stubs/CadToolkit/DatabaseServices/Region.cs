// Stands in for the drawing toolkit's region (Teigha.DatabaseServices.Region).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A bounded flat area. Regions are modelled bodies, which the stand-in does not rebuild: none are made from curves.</summary>
	public class Region : Entity
	{
		public Region() : base(IntPtr.Zero, true)
		{
		}

		public double Area => 0;

		public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
		{
			return new DBObjectCollection();
		}
	}
}
