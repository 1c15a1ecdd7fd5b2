// Stands in for the toolkit's area properties of a region (Teigha.DatabaseServices.RegionAreaProperties).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Measures of a region in the plane of the axes it was asked in.</summary>
	public class RegionAreaProperties
	{
		internal RegionAreaProperties(double area, double perimeter, Point2d centroid, Extents2d extents, Vector2d momentsOfInertia, double productOfInertia, Vector2d principalMoments, Vector2d[] principalAxes, Vector2d radiiOfGyration)
		{
			Area = area;
			Perimeter = perimeter;
			Centroid = centroid;
			Extents = extents;
			MomentsOfInertia = momentsOfInertia;
			ProductOfInertia = productOfInertia;
			PrincipalMoments = principalMoments;
			PrincipalAxes = principalAxes;
			RadiiOfGyration = radiiOfGyration;
		}

		public double Area { get; }
		public double Perimeter { get; }
		public Point2d Centroid { get; }
		public Extents2d Extents { get; }
		public Vector2d MomentsOfInertia { get; }
		public double ProductOfInertia { get; }
		public Vector2d PrincipalMoments { get; }
		public Vector2d[] PrincipalAxes { get; }
		public Vector2d RadiiOfGyration { get; }
	}
}
