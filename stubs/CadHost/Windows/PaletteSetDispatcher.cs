// Stands in for the dispatcher of the CAD application's palette sets: the thread that the palettes live on,
// with its own message loop, since the console host's main thread waits on the typed input.
using System;
using System.Threading;
using System.Windows.Forms;

namespace IntelliCAD.Windows
{
	public class PaletteSetDispatcher
	{
		static readonly object started = new object();
		static Control thread;

		internal PaletteSetDispatcher()
		{
		}

		/// <summary>Runs the action on the palettes' thread and waits for it.</summary>
		public void Invoke(Action action)
		{
			Run(action);
		}

		internal static void Run(Action action)
		{
			lock (started)
				if (thread == null)
				{
					var ready = new ManualResetEvent(false);
					var loop = new Thread(() =>
					{
						thread = new Control();
						IntPtr handle = thread.Handle;
						ready.Set();
						System.Windows.Forms.Application.Run();
					}) { IsBackground = true, Name = "Palettes" };
					loop.SetApartmentState(ApartmentState.STA);
					loop.Start();
					ready.WaitOne();
				}
			if (thread.InvokeRequired)
				thread.Invoke(action);
			else
				action();
		}
	}
}
