// Stands in for the CAD application's document (IntelliCAD.ApplicationServices.Document): text sent to its command line, beside Document.cs.
using IntelliCAD.Interop;

namespace IntelliCAD.ApplicationServices
{
	public partial class Document
	{
		/// <summary>
		/// Puts the text on the command line as if typed, a space or a new line ending each answer: the host
		/// runs it when it next reads input (a command name at its Command prompt goes through its command table).
		/// </summary>
		public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
		{
			CommandLine.Send(command);
		}
	}
}
