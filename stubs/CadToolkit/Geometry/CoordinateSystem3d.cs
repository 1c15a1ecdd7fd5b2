// Stands in for the toolkit's coordinate system (Teigha.Geometry.CoordinateSystem3d): an origin and two axes.
namespace Teigha.Geometry
{
	public struct CoordinateSystem3d
	{
		public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis)
		{
			Origin = origin;
			Xaxis = xAxis;
			Yaxis = yAxis;
		}

		public Point3d Origin { get; }
		public Vector3d Xaxis { get; }
		public Vector3d Yaxis { get; }

		public static bool operator ==(CoordinateSystem3d a, CoordinateSystem3d b)
		{
			return a.Origin.DistanceTo(b.Origin) == 0 && a.Xaxis == b.Xaxis && a.Yaxis == b.Yaxis;
		}

		public static bool operator !=(CoordinateSystem3d a, CoordinateSystem3d b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is CoordinateSystem3d other && this == other;
		}

		public override int GetHashCode()
		{
			return Origin.X.GetHashCode() ^ Xaxis.GetHashCode() * 31;
		}
	}
}
