// Stands in for the drawing toolkit's ways of spacing knots by fit points (Teigha.Geometry.KnotParameterizationEnum).
namespace Teigha.Geometry
{
	public enum KnotParameterizationEnum
	{
		Chord,
		SqrtChord,
		Uniform
	}
}
