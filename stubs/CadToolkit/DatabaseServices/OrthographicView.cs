// Stands in for the toolkit's orthographic views (Teigha.DatabaseServices.OrthographicView): none, and those its callers name.
namespace Teigha.DatabaseServices
{
	public enum OrthographicView
	{
		NonOrthoView,
		LeftView
	}
}
