// Stands in for the dispatcher of the CAD application's palette sets: the palettes live on the host's command
// thread, the one thread that shows windows, so the code runs there at once.
using System;

namespace IntelliCAD.Windows
{
	public class PaletteSetDispatcher
	{
		internal PaletteSetDispatcher()
		{
		}

		/// <summary>Runs the action on the palettes' thread (the host's command thread, which calls it).</summary>
		public void Invoke(Action action)
		{
			action();
		}
	}
}
