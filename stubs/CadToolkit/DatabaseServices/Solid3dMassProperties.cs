// Stands in for the toolkit's mass properties of a solid (Teigha.DatabaseServices.Solid3dMassProperties).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in's solids have no body, so their mass properties are all 0.</summary>
	public struct Solid3dMassProperties
	{
		public double Volume { get; }
		public Point3d Centroid { get; }
		public Extents3d Extents { get; }
		public Vector3d MomentsOfIntertia { get; }
		public Vector3d ProductsOfIntertia { get; }
		public Vector3d PrincipalMoments { get; }
		public Vector3d RadiiOfGyration { get; }
	}
}
