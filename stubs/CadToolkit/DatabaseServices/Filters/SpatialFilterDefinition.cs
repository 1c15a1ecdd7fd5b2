// Stands in for the toolkit's spatial clip definition (Teigha.DatabaseServices.Filters.SpatialFilterDefinition): the boundary, its plane and its clip distances.
using Teigha.Geometry;

namespace Teigha.DatabaseServices.Filters
{
	public class SpatialFilterDefinition
	{
		readonly Point2d[] points;

		public SpatialFilterDefinition(Point2dCollection points, Vector3d normal, double elevation, double frontClip, double backClip, bool enabled)
		{
			this.points = new Point2d[points.Count];
			points.CopyTo(this.points, 0);
			Normal = normal;
			Elevation = elevation;
			FrontClip = frontClip;
			BackClip = backClip;
			Enabled = enabled;
		}

		public Vector3d Normal { get; }
		public double Elevation { get; }
		public double FrontClip { get; }
		public double BackClip { get; }
		public bool Enabled { get; }

		/// <summary>A new list of the boundary's points.</summary>
		public Point2dCollection GetPoints()
		{
			return new Point2dCollection(points);
		}
	}
}
