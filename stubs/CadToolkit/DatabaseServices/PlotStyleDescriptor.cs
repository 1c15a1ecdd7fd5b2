// Stands in for the toolkit's plot style of drawn geometry (Teigha.DatabaseServices.PlotStyleDescriptor): its callers only keep it.
namespace Teigha.DatabaseServices
{
	public struct PlotStyleDescriptor
	{
	}
}
