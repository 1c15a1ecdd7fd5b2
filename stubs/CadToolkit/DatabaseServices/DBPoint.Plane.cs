// Stands in for the toolkit's point entity (Teigha.DatabaseServices.DBPoint): made at a position, its plane, turn in that plane and thickness.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class DBPoint
	{
		public DBPoint(Point3d position) : this()
		{
			Position = position;
		}

		public Vector3d Normal { get; set; } = Vector3d.ZAxis;
		public double EcsRotation { get; set; }
		public double Thickness { get; set; }
	}
}
