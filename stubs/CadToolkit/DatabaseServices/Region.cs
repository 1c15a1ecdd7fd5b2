// Stands in for the drawing toolkit's region (Teigha.DatabaseServices.Region).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A bounded flat area. Regions are modelled bodies, which the stand-in does not rebuild: none are made from curves.</summary>
	public partial class Region : Entity
	{
		public Region() : base(IntPtr.Zero, true)
		{
		}

		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public bool IsNull => true;
		public int NumChanges => 0;
		public double Area => 0;
		public double Perimeter => 0;
		public Body Body => null;

		public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
		{
			return new DBObjectCollection();
		}
	}
}
