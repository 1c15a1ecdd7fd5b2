// Stands in for the CAD application's application object (IntelliCAD.ApplicationServices.Application): its modal dialogs.
using System.Windows.Forms;

namespace IntelliCAD.ApplicationServices
{
	public static class Application
	{
		/// <summary>Shows the WinForms dialog (under X, as the host's own window) until it closes; answers how it closed.</summary>
		public static DialogResult ShowModalDialog(Form formToShow)
		{
			return formToShow.ShowDialog();
		}
	}
}
