// Stands in for the drawing toolkit's flat surfaces (Teigha.Geometry.PlanarEntity): a point and a normal.
namespace Teigha.Geometry
{
	public abstract class PlanarEntity : Surface
	{
		public Point3d PointOnPlane { get; protected set; }
		public Vector3d Normal { get; protected set; }

		/// <summary>(u, v) along the plane's own axes from its point.</summary>
		internal override Point3d PointAt(Point2d parameter)
		{
			return new Point3d(parameter.X, parameter.Y, 0).TransformBy(Matrix3d.PlaneToWorld(new Plane(PointOnPlane, Normal)));
		}

		internal override Interval[] Envelope => new[] { new Interval(1e-12), new Interval(1e-12) };
	}
}
