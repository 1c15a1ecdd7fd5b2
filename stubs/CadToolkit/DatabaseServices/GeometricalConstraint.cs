// Stands in for the toolkit's geometric constraint (Teigha.DatabaseServices.GeometricalConstraint): its kind and the geometries it binds.
namespace Teigha.DatabaseServices
{
	public class GeometricalConstraint
	{
		public enum ConstraintType
		{
			Parallel,
			Perpendicular
		}

		internal GeometricalConstraint(ConstraintType type, ConstrainedGeometry[] geometries)
		{
			Type = type;
			Geometries = geometries;
		}

		public ConstraintType Type { get; }
		internal ConstrainedGeometry[] Geometries { get; }
	}
}
