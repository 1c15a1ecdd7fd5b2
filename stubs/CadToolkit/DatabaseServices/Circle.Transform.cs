// Stands in for the toolkit's circle (Teigha.DatabaseServices.Circle): transforms (moves, turns and uniform scales).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Circle
	{
		public override void TransformBy(Matrix3d transform)
		{
			Vector3d.Axes(Normal, out Vector3d radius, out Vector3d normalY);
			Point3d center = Center;
			Center = center.TransformBy(transform);
			Normal = ((center + Normal).TransformBy(transform) - Center).Normal();
			Radius *= ((center + radius).TransformBy(transform) - Center).Length;
		}
	}
}
