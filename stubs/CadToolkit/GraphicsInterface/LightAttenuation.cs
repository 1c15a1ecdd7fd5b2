// Stands in for the toolkit's light attenuation (Teigha.GraphicsInterface.LightAttenuation): how a light fades with distance.
namespace Teigha.GraphicsInterface
{
	public class LightAttenuation
	{
		public AttenuationType AttenuationType { get; set; }
		public bool UseLimits { get; set; }
		public double StartLimit { get; private set; }
		public double EndLimit { get; private set; } = 1;

		public void SetLimits(double startLimit, double endLimit)
		{
			StartLimit = startLimit;
			EndLimit = endLimit;
		}

		internal LightAttenuation Clone()
		{
			return (LightAttenuation)MemberwiseClone();
		}
	}
}
