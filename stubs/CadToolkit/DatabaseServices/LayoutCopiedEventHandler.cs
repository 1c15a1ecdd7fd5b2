// Stands in for the toolkit's layout manager event handler (Teigha.DatabaseServices.LayoutCopiedEventHandler).
namespace Teigha.DatabaseServices
{
	public delegate void LayoutCopiedEventHandler(object sender, LayoutCopiedEventArgs e);
}
