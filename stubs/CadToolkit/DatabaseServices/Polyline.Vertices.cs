// Stands in for the toolkit's lightweight polyline (Teigha.DatabaseServices.Polyline): each vertex's values, reversing it, and moving it.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Polyline
	{
		public Point2d GetPoint2dAt(int index) => vertices[index].Point;
		public double GetBulgeAt(int index) => vertices[index].Bulge;
		public double GetStartWidthAt(int index) => vertices[index].StartWidth;
		public double GetEndWidthAt(int index) => vertices[index].EndWidth;

		/// <summary>The same vertices the other way round; each segment keeps its arc and widths, so its bulge turns sign and its widths swap as it moves.</summary>
		public void ReverseCurve()
		{
			var old = vertices.ToArray();
			int count = old.Length;
			for (int i = 0; i < count; i++)
			{
				var segment = old[((count - 2 - i) % count + count) % count];
				vertices[i] = (old[count - 1 - i].Point, -segment.Bulge, segment.EndWidth, segment.StartWidth);
			}
		}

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
