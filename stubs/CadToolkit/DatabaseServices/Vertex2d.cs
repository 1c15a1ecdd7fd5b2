// Stands in for the toolkit's 2D polyline vertex (Teigha.DatabaseServices.Vertex2d).
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public enum Vertex2dType
	{
		SimpleVertex,
		SplineVertex,
		CurveFitVertex,
		SplineFitVertex,
		SplineControlVertex
	}

	/// <summary>A vertex of a Polyline2d, which owns it.</summary>
	public partial class Vertex2d : Entity
	{
		public Vertex2d() : base(IntPtr.Zero, true)
		{
		}

		public Point3d Position { get; set; }
		public double Bulge { get; set; }
		public Vertex2dType VertexType { get; set; }
	}
}
