// Stands in for the CAD application's status bar pane (IntelliCAD.Windows.Pane).
namespace IntelliCAD.Windows
{
	public class Pane
	{
		public string Text { get; set; }
		public PaneStyles Style { get; set; }
	}
}
