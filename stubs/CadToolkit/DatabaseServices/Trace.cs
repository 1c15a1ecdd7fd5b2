// Stands in for the drawing toolkit's trace (Teigha.DatabaseServices.Trace): a band of four corners.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>Corners 0 to 3 in the plane of Normal, drawn Thickness high; three corners given make the fourth the same as the third.</summary>
	public class Trace : Entity
	{
		public Trace() : base(IntPtr.Zero, true)
		{
			Normal = Vector3d.ZAxis;
		}

		public Trace(Point3d point0, Point3d point1, Point3d point2, Point3d point3) : this()
		{
			Corner0 = point0;
			Corner1 = point1;
			Corner2 = point2;
			Corner3 = point3;
		}

		public Vector3d Normal { get; set; }
		public double Thickness { get; set; }

		[Saved]
		internal Point3d Corner0 { get; set; }
		[Saved]
		internal Point3d Corner1 { get; set; }
		[Saved]
		internal Point3d Corner2 { get; set; }
		[Saved]
		internal Point3d Corner3 { get; set; }

		public Point3d GetPointAt(int index)
		{
			switch (index)
			{
				case 0: return Corner0;
				case 1: return Corner1;
				case 2: return Corner2;
				case 3: return Corner3;
				default: throw new ArgumentOutOfRangeException(nameof(index));
			}
		}

		public void SetPointAt(int index, Point3d point)
		{
			switch (index)
			{
				case 0: Corner0 = point; break;
				case 1: Corner1 = point; break;
				case 2: Corner2 = point; break;
				case 3: Corner3 = point; break;
				default: throw new ArgumentOutOfRangeException(nameof(index));
			}
		}
	}
}
