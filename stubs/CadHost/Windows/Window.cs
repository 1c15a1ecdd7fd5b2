// Stands in for the CAD application's window (IntelliCAD.Windows.Window): a window of the host, by its title.
namespace IntelliCAD.Windows
{
	public class Window
	{
		internal Window(string text)
		{
			Text = text;
		}

		public string Text { get; }
	}
}
