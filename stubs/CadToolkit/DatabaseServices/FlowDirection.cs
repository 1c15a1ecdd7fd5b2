// Stands in for the toolkit's text flow directions (Teigha.DatabaseServices.FlowDirection).
namespace Teigha.DatabaseServices
{
	public enum FlowDirection
	{
		LeftToRight
	}
}
