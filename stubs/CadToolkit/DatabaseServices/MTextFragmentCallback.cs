// Stands in for the toolkit's text fragment callback (Teigha.DatabaseServices.MTextFragmentCallback): called for each fragment of a multiline text.
namespace Teigha.DatabaseServices
{
	public delegate MTextFragmentCallbackStatus MTextFragmentCallback(MTextFragment fragment, object userData);
}
