// Stands in for the toolkit's layout manager event handler (Teigha.DatabaseServices.LayoutRenamedEventHandler).
namespace Teigha.DatabaseServices
{
	public delegate void LayoutRenamedEventHandler(object sender, LayoutRenamedEventArgs e);
}
