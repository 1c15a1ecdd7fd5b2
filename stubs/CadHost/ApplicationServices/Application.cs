// Stands in for the CAD application's application object (IntelliCAD.ApplicationServices.Core.Application).
using System;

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
	}
}
