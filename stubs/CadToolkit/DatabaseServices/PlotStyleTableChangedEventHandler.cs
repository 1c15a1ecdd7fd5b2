// Stands in for the toolkit's layout manager event handler (Teigha.DatabaseServices.PlotStyleTableChangedEventHandler).
namespace Teigha.DatabaseServices
{
	public delegate void PlotStyleTableChangedEventHandler(object sender, PlotStyleTableChangedEventArgs e);
}
