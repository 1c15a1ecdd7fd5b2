// Stands in for the toolkit's parameters of a polar associative array (Teigha.DatabaseServices.AssocArrayPolarParameters).
namespace Teigha.DatabaseServices
{
	public class AssocArrayPolarParameters : AssocArrayParameters
	{
		public enum ArcDirection
		{
			kArcDirectionCCW
		}

		public ArcDirection Direction { get; set; }
		public double Radius { get; set; }
		public bool RotateItems { get; set; }
		public int ItemCount { get; set; } = 1;
		public double StartAngle { get; set; }
		public double AngleBetweenItems { get; set; }
		public double FillAngle { get; set; }
	}
}
