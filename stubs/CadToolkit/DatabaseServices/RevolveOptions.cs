// Stands in for the drawing toolkit's revolve settings (Teigha.DatabaseServices.RevolveOptions).
namespace Teigha.DatabaseServices
{
	public class RevolveOptions
	{
		public RevolveOptions()
		{
		}

		public RevolveOptions(RevolveOptions options)
		{
			CloseToAxis = options.CloseToAxis;
			DraftAngle = options.DraftAngle;
			TwistAngle = options.TwistAngle;
		}

		public bool CloseToAxis { get; internal set; }
		public double DraftAngle { get; internal set; }
		public double TwistAngle { get; internal set; }
	}
}
