// Stands in for the toolkit's lightweight polyline (Teigha.DatabaseServices.Polyline): moving it.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Polyline
	{
		/// <summary>Moves each vertex; the polyline stays in its plane at its elevation (the Z of a moved vertex is dropped).</summary>
		public override void TransformBy(Matrix3d transform)
		{
			for (int i = 0; i < vertices.Count; i++)
			{
				Point3d moved = GetPoint3dAt(i).TransformBy(transform);
				vertices[i] = (new Point2d(moved.X, moved.Y), vertices[i].Bulge, vertices[i].StartWidth, vertices[i].EndWidth);
			}
		}
	}
}
