// Stands in for the CAD application's palette closing event handler (IntelliCAD.Windows.PaletteSetBeginCloseEventHandler).
namespace IntelliCAD.Windows
{
	public delegate void PaletteSetBeginCloseEventHandler(object sender, PaletteSetBeginCloseEventArgs e);
}
