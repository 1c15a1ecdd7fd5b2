// Stands in for the CAD application's document window (IntelliCAD.Windows.Window): the console shows none, so it keeps what is set.
namespace IntelliCAD.Windows
{
	public class Window
	{
		internal Window(string text)
		{
			Text = text;
		}

		/// <summary>The title; the document's name at first.</summary>
		public string Text { get; set; }
		public System.Windows.Point DeviceIndependentLocation { get; set; }
		public System.Windows.Size DeviceIndependentSize { get; set; } = new System.Windows.Size(800, 600);
	}
}
