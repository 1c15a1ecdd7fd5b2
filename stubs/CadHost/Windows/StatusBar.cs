// Stands in for the CAD application's status bar (IntelliCAD.Windows.StatusBar): its panes, the host's defaults.
namespace IntelliCAD.Windows
{
	public class StatusBar
	{
		readonly Pane coordinates = new Pane { Text = "0.0000,0.0000,0.0000", Style = PaneStyles.Stretch };

		internal StatusBar()
		{
			Panes.Add(coordinates);
			foreach (string mode in new[] { "SNAP", "GRID", "ORTHO", "POLAR", "OSNAP", "LWT", "MODEL" })
				Panes.Add(new Pane { Text = mode, Style = PaneStyles.Normal });
		}

		public PaneCollection Panes { get; } = new PaneCollection();

		public Pane GetDefaultPane(DefaultPane pane)
		{
			return coordinates;
		}
	}
}
