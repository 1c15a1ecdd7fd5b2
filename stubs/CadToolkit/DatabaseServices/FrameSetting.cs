// Stands in for the toolkit's image frame settings (Teigha.DatabaseServices.FrameSetting).
namespace Teigha.DatabaseServices
{
	public enum FrameSetting
	{
		ImageFrameOff,
		ImageFrameOn
	}
}
