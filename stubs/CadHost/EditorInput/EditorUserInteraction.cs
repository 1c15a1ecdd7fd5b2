// Stands in for the CAD application's user interaction from a modal window (IntelliCAD.EditorInput.EditorUserInteraction).
using System;

namespace IntelliCAD.EditorInput
{
	/// <summary>While it lasts, prompts read from the command line; the console's prompts do so anyway, so there is nothing to hand over.</summary>
	public class EditorUserInteraction : IDisposable
	{
		internal EditorUserInteraction()
		{
		}

		public void End()
		{
		}

		public void Dispose()
		{
			End();
		}
	}

	public partial class Editor
	{
		public EditorUserInteraction StartUserInteraction(System.Windows.Window modalWindow)
		{
			return new EditorUserInteraction();
		}
	}
}
