// Stands in for the toolkit's conformal-transform details (Teigha.Geometry): what Matrix2d.IsConformal finds.
namespace Teigha.Geometry
{
	public class Matrix2dInfo
	{
		public double Scale { get; internal set; }
		public double Angle { get; internal set; }
		public bool IsMirror { get; internal set; }
	}
}
