// Stands in for the drawing toolkit's 2D coordinate system (Teigha.Geometry.CoordinateSystem2d): an origin and two axes.
namespace Teigha.Geometry
{
	public struct CoordinateSystem2d
	{
		public CoordinateSystem2d(Point2d origin, Vector2d xAxis, Vector2d yAxis)
		{
			Origin = origin;
			Xaxis = xAxis;
			Yaxis = yAxis;
		}

		public Point2d Origin { get; }
		public Vector2d Xaxis { get; }
		public Vector2d Yaxis { get; }
	}
}
