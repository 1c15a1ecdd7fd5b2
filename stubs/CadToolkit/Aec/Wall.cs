// Stands in for the drawing toolkit's architectural wall (Teigha.Aec.Arch.DatabaseServices.Wall).
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.Aec.Arch.DatabaseServices
{
	/// <summary>A straight wall from its start to its end point, of a base height.</summary>
	public class Wall : Entity
	{
		public Wall() : base(IntPtr.Zero, true)
		{
		}

		public Point3d StartPoint { get; set; }
		public Point3d EndPoint { get; set; }
		public double BaseHeight { get; set; }

		public void Set(Point3d startPoint, Point3d endPoint)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}
	}
}
