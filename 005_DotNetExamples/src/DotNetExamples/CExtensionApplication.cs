/*
 * Implements the host's extension-application contract with empty Initialize and Terminate. It
 * also holds a handler for system-variable changes that builds a timestamped line carrying a
 * running counter and the changed variable's name.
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
    public class CExtensionApplication : IExtensionApplication
    {
		/// <summary>
		/// Read and then incremented once per handled change, so the first message carries 0 and
		/// the next carries 1.
		/// </summary>
		int m_nSystemVariableChangedCounter = 0;

		void Application_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
		{
			Document oDocument = Application.DocumentManager.MdiActiveDocument;
			Editor oEditor = oDocument.Editor;
			if (null != oEditor)
			{
				DateTime datetime = System.DateTime.Now; 
				string sCurrentTime = datetime.ToString("HH:mm:ss.ff");
				string sMessage = 
					String.Format
					(
						"{0} ({1}) - DotNetExamples::ExReactorEvent::Application_SystemVariableChanged : {2}",
						sCurrentTime,
						m_nSystemVariableChangedCounter++,
						e.Name
					);
			}
		}

		public void Initialize() 
		{ 
		}

		public void Terminate()
        {
		}
    }
}
