// Stands in for the CAD application's current view (IntelliCAD.EditorInput.Editor.SetCurrentView).
using System;
using System.Globalization;
using Teigha.DatabaseServices;

namespace IntelliCAD.EditorInput
{
	public partial class Editor
	{
		/// <summary>The console can't show the drawing: it prints what the view now shows.</summary>
		public void SetCurrentView(ViewTableRecord value)
		{
			WriteMessage(String.Format(CultureInfo.InvariantCulture, "\nView center ({0:0.####},{1:0.####}), width {2:0.####}, height {3:0.####}",
				value.CenterPoint.X, value.CenterPoint.Y, value.Width, value.Height));
		}
	}
}
