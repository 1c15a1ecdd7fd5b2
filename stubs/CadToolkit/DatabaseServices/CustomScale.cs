// Stands in for the toolkit's plot scale (Teigha.DatabaseServices.CustomScale): paper units to drawing units.
namespace Teigha.DatabaseServices
{
	public struct CustomScale
	{
		public CustomScale(double numerator, double denominator)
		{
			Numerator = numerator;
			Denominator = denominator;
		}

		public double Numerator { get; }
		public double Denominator { get; }
		public double Scale => Numerator / Denominator;
	}
}
