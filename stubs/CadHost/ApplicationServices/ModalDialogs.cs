// Stands in for the CAD application's application object (IntelliCAD.ApplicationServices.Application): its modal dialogs.
using System.Windows.Forms;

namespace IntelliCAD.ApplicationServices
{
	public static partial class Application
	{
		/// <summary>Shows the form modally, as the application's own dialog; its result is the form's.</summary>
		public static DialogResult ShowModalDialog(Form formToShow)
		{
			return formToShow.ShowDialog();
		}
	}
}
