// Stands in for the CAD application's key message event (IntelliCAD.ApplicationServices): its handler and arguments.
using System;
using System.Windows.Interop;

namespace IntelliCAD.ApplicationServices
{
	public delegate void PreTranslateMessageEventHandler(object sender, PreTranslateMessageEventArgs e);

	public class PreTranslateMessageEventArgs : EventArgs
	{
		internal PreTranslateMessageEventArgs(MSG message)
		{
			Message = message;
		}

		/// <summary>The key message; a handler that sets it changes what the host takes.</summary>
		public MSG Message { get; set; }
	}
}
