// Stands in for the toolkit's circle (Teigha.DatabaseServices.Circle): transforms (moves, turns and uniform scales).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Circle
	{
		public override void TransformBy(Matrix3d transform)
		{
			Vector3d radius = Normal.GetPerpendicularVector() * Radius;
			Center = Center.TransformBy(transform);
			Normal = Normal.TransformBy(transform).GetNormal();
			Radius = radius.TransformBy(transform).Length;
		}
	}
}
