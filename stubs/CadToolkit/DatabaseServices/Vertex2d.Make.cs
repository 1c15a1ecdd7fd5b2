// Stands in for the toolkit's 2D polyline vertex (Teigha.DatabaseServices.Vertex2d): made with its values.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Vertex2d
	{
		public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent) : this()
		{
			Position = position;
			Bulge = bulge;
			StartWidth = startWidth;
			EndWidth = endWidth;
			Tangent = tangent;
		}

		public double StartWidth { get; set; }
		public double EndWidth { get; set; }
		public double Tangent { get; set; }
	}
}
