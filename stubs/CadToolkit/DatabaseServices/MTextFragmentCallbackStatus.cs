// Stands in for the toolkit's answer of a text fragment callback (Teigha.DatabaseServices.MTextFragmentCallbackStatus).
namespace Teigha.DatabaseServices
{
	public enum MTextFragmentCallbackStatus
	{
		Continue
	}
}
