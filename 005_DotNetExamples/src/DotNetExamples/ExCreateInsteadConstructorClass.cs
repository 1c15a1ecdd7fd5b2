/*
 * Shows a type whose only constructor is private, so instances can come only from the static
 * Create factory. Its instance command reports a per-instance run counter, and each step writes a
 * line to the active document's command line through Dump.
 */
using System; // IDisposable
using System.Windows.Forms;


using IntelliCAD.ApplicationServices;
using IntelliCAD.Runtime;
using Microsoft.Win32;

using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using IntelliCAD.EditorInput;

using Utils = IntelliCAD.Internal.Utils;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
	public class ExCreateInsteadConstructorClass
    {
		static private void Dump(string sMessage)
		{
			Editor oEditor = Application.DocumentManager.MdiActiveDocument.Editor;
			oEditor.WriteMessage(sMessage + "\n");
		}

		int c = 0;

		private ExCreateInsteadConstructorClass(string sParam)
		{ 
			Dump("    ExCreateInsteadConstructorClass(string)");
		}

		public static ExCreateInsteadConstructorClass Create()
		{
			Dump("    ExCreateInsteadConstructorClass::Create()");
			ExCreateInsteadConstructorClass x = new ExCreateInsteadConstructorClass("111 222");
			return x;
		}

		[CommandMethod("ExCreateInsteadConstructor")]
		public void Command()
		{
			// Pre-increment, so the first run on an instance prints c=1, the second c=2.
			string s = String.Format("    ExCreateInsteadConstructorClass::Command : c={0}", ++c);
			Dump(s);
		}
	}
}
