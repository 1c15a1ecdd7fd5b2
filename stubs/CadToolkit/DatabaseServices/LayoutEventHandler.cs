// Stands in for the toolkit's layout manager event handler (Teigha.DatabaseServices.LayoutEventHandler).
namespace Teigha.DatabaseServices
{
	public delegate void LayoutEventHandler(object sender, LayoutEventArgs e);
}
