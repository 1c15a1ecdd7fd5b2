/*
 * Demonstrates document, editor and application events tied to the document that is active when an
 * instance is built. The constructor captures that document and attaches three close-related
 * handlers. Every command and handler afterwards works through the captured document, not whatever
 * document is active later. Three commands each read an integer and treat nonzero as on. One keeps
 * a flag that decides whether closing the document is vetoed; the other two attach or detach the
 * point-monitor and idle handlers only when their flag actually changes.
 */
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using IntelliCAD.Runtime;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using Teigha.Runtime;
using Teigha.Colors;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
    [SupportedOSPlatform("windows")]
    public class ExReactorEvent
    {
        /// <summary>
        /// Fixed at construction; the editor used by every command and the name in every close
        /// message come from this document.
        /// </summary>
        protected Document m_xDocument = null;
        /// <summary>
        /// Read by the begin-close handler and set only by the ExVetoDocClose command.
        /// </summary>
        protected bool m_bVetoDocClose = false;
        /// <summary>
        /// Mirrors whether editor_PointMonitor is attached, so the command can skip redundant
        /// attach or detach calls.
        /// </summary>
        protected bool m_bPointMonitor = false;
        protected bool m_bIdle = false;
        /// <summary>
        /// Starts at 1 and is post-incremented per idle message, so the first idle line is numbered
        /// 1.
        /// </summary>
        protected int m_nIdleCounter = 1;

        /// <summary>
        /// Requires an active document, since its Name and events are used immediately.
        /// </summary>
        public ExReactorEvent()
        {
            // initialize member var
            m_xDocument = Application.DocumentManager.MdiActiveDocument;
            string sName = m_xDocument.Name;

            // register document event
            m_xDocument.BeginDocumentClose += document_BeginDocumentClose;
            m_xDocument.CloseAborted += document_CloseAborted;
            m_xDocument.CloseWillStart += document_CloseWillStart;
        }

        /// <summary>
        /// Runs when a close begins. While the veto flag is on, it first shows a blocking message
        /// box and then calls Veto on the event arguments to stop the close.
        /// </summary>
        private void document_BeginDocumentClose(object sender, DocumentBeginCloseEventArgs e)
        {
            if (m_bVetoDocClose)
            {
                string sMessage =
                    String.Format
                    (
                        "'DocumentBeginClose' request is vetoed.\n" +
                        "The document '{0}' will not be closed.",
                        m_xDocument.Name
                    );
                MessageBox.Show(sMessage);
                e.Veto();
            }
        }

        /// <summary>
        /// Writes to the captured document's editor, not to the sender, so output goes to the
        /// document this instance was built for.
        /// </summary>
        private void document_CloseAborted(object sender, EventArgs e)
        {
            Editor editor = m_xDocument.Editor;
            string sMessage =
                String.Format
                (
                    "\nEVENT HANDLER: CloseAborted for document '{0}'\n",
                    m_xDocument.Name
                );
            editor.WriteMessage(sMessage);
        }

        private void document_CloseWillStart(object sender, EventArgs e)
        {
            Editor editor = m_xDocument.Editor;
            string sMessage =
                String.Format
                (
                    "\nEVENT HANDLER: CloseWillStart for document '{0}'\n",
                    m_xDocument.Name
                );
            editor.WriteMessage(sMessage);
        }

        [CommandMethod("ExVetoDocClose")]
        public void ExVetoDocClose()
        {
            Editor editor = m_xDocument.Editor;
            // The current flag is shown as the default in angle brackets. A cancelled prompt
            // leaves the flag unchanged, while any nonzero entry, such as 5 or -1, turns the veto
            // on.
            int nValue = m_bVetoDocClose ? 1 : 0;
            string sPrompt = String.Format("Enter new value for ExVetoDocClose <{0}>", nValue);
            PromptIntegerResult result = editor.GetInteger(sPrompt);
            if (result.Status == PromptStatus.OK)
            {
                nValue = result.Value;
                m_bVetoDocClose = (nValue != 0);
            }
        }

        [CommandMethod("ExPointMonitor")]
        public void ExPointMonitor()
        {
            Editor editor = m_xDocument.Editor;
            int nValue = m_bPointMonitor ? 1 : 0;
            string sPrompt = String.Format("Enter new value for ExPointMonitor <{0}>", nValue);
            PromptIntegerResult result = editor.GetInteger(sPrompt);
            if (result.Status == PromptStatus.OK)
            {
                nValue = result.Value;
                bool bValue = (nValue != 0);
                // Comparing first keeps at most one subscription. Entering 1 twice would otherwise
                // add the handler twice, so it would run twice per event; entering 0 while off
                // would attempt a needless removal.
                if (m_bPointMonitor != bValue)
                {
                    m_bPointMonitor = bValue;
                    if (m_bPointMonitor)
                    {
                        editor.PointMonitor += editor_PointMonitor;
                    }
                    else
                    {
                        editor.PointMonitor -= editor_PointMonitor;
                    }
                }
            }
        }

        private void editor_PointMonitor(object sender, PointMonitorEventArgs e)
        {
            // The sender is checked as an Editor; any other sender skips the whole report.
            Editor editor = sender as Editor;
            if (null != editor)
            {
                DateTime datetime = System.DateTime.Now; 
                string sCurrentTime = datetime.ToString("HH:mm:ss.ff");
                string sDebugMessage = 
                    String.Format
                    (
                        "DotNetExamples::ExReactorEvent::editor_PointMonitor : {0}\n",
                        sCurrentTime
                    );
                editor.WriteMessage(sDebugMessage);

                // Builds the tooltip text: a header, then the context flags, then each point in
                // its own labelled block. AppendToolTipText adds the result to the cursor tooltip.
                StringBuilder sValue = new StringBuilder();
                sValue.Append("DotNetExamples :: InputPointContext\n");
                sValue.Append("-------------------------------------------------\n");
                InputPointContext context = e.Context;

                sValue.AppendFormat("\n");
                sValue.AppendFormat("PointComputed : {0}\n", context.PointComputed);
                sValue.AppendFormat("History : {0}\n", context.History);
                sValue.AppendFormat("ObjectSnapMask : {0}\n", context.ObjectSnapMask);
                sValue.AppendFormat("ObjectSnapOverrides : {0}\n", context.ObjectSnapOverrides);
                sValue.AppendFormat("\n");
                sValue.AppendFormat("Last point :\n{0}\n\n", context.LastPoint);
                sValue.AppendFormat("Raw point :\n{0}\n\n", context.RawPoint);
                sValue.AppendFormat("Computed point:\n{0}\n\n", context.ComputedPoint);
                sValue.AppendFormat("Cartesian snapped point:\n{0}\n\n", context.CartesianSnappedPoint);
                sValue.AppendFormat("Gripped point:\n{0}\n\n", context.GrippedPoint);
                sValue.AppendFormat("Object snapped point:\n{0}\n\n", context.ObjectSnappedPoint);

                e.AppendToolTipText(sValue.ToString());
            }
        }

        [CommandMethod("ExIdle")]
        public void ExIdle()
        {
            Editor editor = m_xDocument.Editor;
            int nValue = m_bIdle ? 1 : 0;
            string sPrompt = String.Format("Enter new value for Idle <{0}>", nValue);
            PromptIntegerResult result = editor.GetInteger(sPrompt);
            if (result.Status == PromptStatus.OK)
            {
                nValue = result.Value;
                bool bValue = (nValue != 0);
                // Same change-only pattern as ExPointMonitor. Application.Idle is a static event,
                // so while the handler is attached it keeps this instance reachable.
                if (m_bIdle != bValue)
                {
                    m_bIdle = bValue;
                    if (m_bIdle)
                    {
                        Application.Idle += application_Idle;
                    }
                    else
                    {
                        Application.Idle -= application_Idle;
                    }
                }
            }
        }

        private void application_Idle(object sender, EventArgs e)
        {
            Editor editor = m_xDocument.Editor;
            if (null != editor)
            {
                DateTime datetime = System.DateTime.Now; 
                string sCurrentTime = datetime.ToString("HH:mm:ss.ff");
                // The format puts the counter first and the time last. For example, counter 1 at
                // 14:03:07.42 gives '1 DotNetExamples::ExReactorEvent::Application_Idle :
                // 14:03:07.42'.
                string sMessage = 
                    String.Format
                    (
                        "{1} DotNetExamples::ExReactorEvent::Application_Idle : {0}",
                        sCurrentTime,
                        m_nIdleCounter++
                    );
            }
        }
    }
}
