// Stands in for the drawing toolkit's mass properties of a boundary (Teigha.BoundaryRepresentation.MassProperties).
namespace Teigha.BoundaryRepresentation
{
	public struct MassProperties
	{
		public double Mass { get; }
		public double Volume { get; }

		public override string ToString()
		{
			return "Mass " + Mass + ", Volume " + Volume;
		}
	}
}
