// Stands in for the CAD application's docking sides (IntelliCAD.Windows.DockSides).
namespace IntelliCAD.Windows
{
	public enum DockSides
	{
		None,
		Left,
		Top,
		Right,
		Bottom
	}
}
