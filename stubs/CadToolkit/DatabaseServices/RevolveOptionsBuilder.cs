// Stands in for the drawing toolkit's maker of revolve settings (Teigha.DatabaseServices.RevolveOptionsBuilder).
namespace Teigha.DatabaseServices
{
	public class RevolveOptionsBuilder
	{
		readonly RevolveOptions options = new RevolveOptions();

		public bool CloseToAxis { get => options.CloseToAxis; set => options.CloseToAxis = value; }
		public double DraftAngle { get => options.DraftAngle; set => options.DraftAngle = value; }
		public double TwistAngle { get => options.TwistAngle; set => options.TwistAngle = value; }

		public RevolveOptions ToRevolveOptions()
		{
			return new RevolveOptions(options);
		}
	}
}
