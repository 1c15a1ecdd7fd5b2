// Stands in for the toolkit's arc (Teigha.DatabaseServices.Arc): an arc in the XY plane.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Arc
	{
		public Arc(Point3d center, double radius, double startAngle, double endAngle) : this(center, Vector3d.ZAxis, radius, startAngle, endAngle)
		{
		}
	}
}
