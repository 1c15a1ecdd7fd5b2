// Stands in for the drawing toolkit's surface entity (Teigha.DatabaseServices.Surface).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A surface entity. Surface modelling is not rebuilt: a surface has no body, so a ray meets none of its faces or edges.</summary>
	public partial class Surface : Entity
	{
		public Surface() : base(IntPtr.Zero, true)
		{
		}

		public int UIsoLineDensity { get; set; }
		public int VIsoLineDensity { get; set; }
		public double Perimeter => 0;

		public void RayTest(Point3d rayBasePoint, Vector3d rayDirection, double rayRadius, out SubentityId[] subentityIds, out DoubleCollection parameters)
		{
			subentityIds = new SubentityId[0];
			parameters = new DoubleCollection();
		}
	}
}
