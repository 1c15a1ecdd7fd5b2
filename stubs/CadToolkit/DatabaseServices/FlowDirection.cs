// Stands in for the toolkit's FlowDirection values (Teigha.DatabaseServices.FlowDirection).
namespace Teigha.DatabaseServices
{
	public enum FlowDirection
	{
		LeftToRight
	}
}
