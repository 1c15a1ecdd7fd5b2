// Stands in for the toolkit's line (Teigha.DatabaseServices.Line): transforms and the vector from start to end.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Line
	{
		public Vector3d Delta => EndPoint - StartPoint;

		public override void TransformBy(Matrix3d transform)
		{
			StartPoint = StartPoint.TransformBy(transform);
			EndPoint = EndPoint.TransformBy(transform);
		}
	}
}
