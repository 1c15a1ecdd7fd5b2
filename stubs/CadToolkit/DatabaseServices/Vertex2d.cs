// Stands in for the toolkit's 2D polyline vertex (Teigha.DatabaseServices.Vertex2d).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public enum Vertex2dType
	{
		SimpleVertex,
		SplineVertex
	}

	/// <summary>A vertex of a Polyline2d, which owns it.</summary>
	public class Vertex2d : Entity
	{
		public Vertex2d() : base(IntPtr.Zero, true)
		{
		}

		public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent) : this()
		{
			Position = position;
			Bulge = bulge;
			StartWidth = startWidth;
			EndWidth = endWidth;
			Tangent = tangent;
		}

		public Point3d Position { get; set; }
		public double Bulge { get; set; }
		public double StartWidth { get; set; }
		public double EndWidth { get; set; }
		public double Tangent { get; set; }
		public Vertex2dType VertexType { get; set; }
	}
}
