// Stands in for the CAD application's application object (IntelliCAD.ApplicationServices.Core.Application).
using System;
using IntelliCAD.Interop;
using IntelliCAD.Windows;

namespace IntelliCAD.ApplicationServices.Core
{
	public static partial class Application
	{
		public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

		/// <summary>The value from the host's table of system variables (names in any case).</summary>
		public static object GetSystemVariable(string name)
		{
			if (!SystemVariables.Values.TryGetValue(name, out object value))
				throw new Teigha.Runtime.Exception("Unknown system variable " + name + ".");
			return value is Func<object> read ? read() : value;
		}

		/// <summary>A console has no message box: the alert is printed.</summary>
		public static void ShowAlertDialog(string message)
		{
			Console.Write("\n" + message);
		}

		/// <summary>Raised while the host waits for a command.</summary>
		public static event EventHandler Idle;

		/// <summary>Raised for each key typed, before the host takes it; a handler may change the message.</summary>
		public static event PreTranslateMessageEventHandler PreTranslateMessage;

		/// <summary>The host's main window, titled with the product and the active drawing.</summary>
		public static Window MainWindow => new Window(GetSystemVariable("_PRODUCT") + " - [" + DocumentManager.MdiActiveDocument.Name + "]");

		/// <summary>The application's COM object, for late-bound calls.</summary>
		public static object AcadApplication { get; } = new ComApplication();

		public static bool? ShowModalWindow(System.Windows.Window window)
		{
			return window.ShowDialog();
		}

		internal static void OnIdle()
		{
			Idle?.Invoke(null, EventArgs.Empty);
		}

		/// <summary>The key (its code or character) as the handlers of PreTranslateMessage leave the message.</summary>
		internal static int TranslateKey(int message, int key)
		{
			if (PreTranslateMessage == null)
				return key;
			var e = new PreTranslateMessageEventArgs(new System.Windows.Interop.MSG { message = message, wParam = (IntPtr)key });
			PreTranslateMessage(null, e);
			return e.Message.wParam.ToInt32();
		}
	}
}
