// Stands in for the toolkit's region (Teigha.DatabaseServices.Region): its area properties.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Region
	{
		/// <summary>The stand-in's regions have no body (see Region.cs): every measure is 0, and the principal axes are the given ones.</summary>
		public RegionAreaProperties AreaProperties(ref Point3d origin, ref Vector3d xAxis, ref Vector3d yAxis)
		{
			var zero = new Vector2d(0, 0);
			return new RegionAreaProperties(Area, Perimeter, Point2d.Origin, new Extents2d(Point2d.Origin, Point2d.Origin), zero, 0, zero, new[] { Vector2d.XAxis, Vector2d.YAxis }, zero);
		}
	}
}
