// Stands in for the CAD application's default status bar panes (IntelliCAD.Windows.DefaultPane).
namespace IntelliCAD.Windows
{
	public enum DefaultPane
	{
		Coordinates
	}
}
