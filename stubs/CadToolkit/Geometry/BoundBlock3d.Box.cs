// Stands in for the drawing toolkit's 3D bounding box (Teigha.Geometry.BoundBlock3d): made from a corner and its edges, tested and grown.
using System;

namespace Teigha.Geometry
{
	public partial class BoundBlock3d
	{
		public BoundBlock3d()
		{
		}

		/// <summary>The box holding the parallelepiped with the corner and the three edges.</summary>
		public BoundBlock3d(Point3d basePoint, Vector3d direction1, Vector3d direction2, Vector3d direction3)
		{
			foreach (Vector3d a in new[] { new Vector3d(0, 0, 0), direction1 })
				foreach (Vector3d b in new[] { new Vector3d(0, 0, 0), direction2 })
					foreach (Vector3d c in new[] { new Vector3d(0, 0, 0), direction3 })
						Extend(basePoint + a + b + c);
		}

		public bool Contains(Point3d point)
		{
			return !empty && point.X >= Minimum.X && point.Y >= Minimum.Y && point.Z >= Minimum.Z
				&& point.X <= Maximum.X && point.Y <= Maximum.Y && point.Z <= Maximum.Z;
		}

		/// <summary>Grows the box by the distance on every side.</summary>
		public BoundBlock3d Swell(double distance)
		{
			if (!empty)
			{
				Vector3d d = new Vector3d(distance, distance, distance);
				Minimum -= d;
				Maximum += d;
			}
			return this;
		}

		public bool IsDisjoint(BoundBlock3d block)
		{
			return empty || block.empty || Maximum.X < block.Minimum.X || block.Maximum.X < Minimum.X
				|| Maximum.Y < block.Minimum.Y || block.Maximum.Y < Minimum.Y || Maximum.Z < block.Minimum.Z || block.Maximum.Z < Minimum.Z;
		}
	}
}
