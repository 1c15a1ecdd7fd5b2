using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DotNetExamples
{
    /// <summary>
    /// ExNonStaticCommand
    ///
    /// sample command class, whose member methods are
    /// registered as a command/function with Runtime,
    /// even though they are NOT static.
    /// </summary>
    public class ExNonStaticCommand
    {
        // helper function just to fill our dump string and the output window
        // --------------------------------------------------------------------
        protected void Dump( string sHeader )
        {
            // Shows both counters so each call reveals whether the same instance was reused.
            string sOutput = string.Format(
                "{0} : m={1}, l={2}\n",
                sHeader, m, l );

            IntelliCAD.EditorInput.Editor pEditor = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            pEditor.WriteMessage( sOutput );
        }

        // command/function method counters
        // --------------------------------------------------------------------
        private int m = 0;
        private int l = 0;

        // constructor
        // --------------------------------------------------------------------
        public ExNonStaticCommand()
        {
            // Printing here shows when the runtime creates an instance for these non-static
            // methods.
            Dump( "ExNonStatic::Create  " );
        }

        // ExCommand: command method
        // --------------------------------------------------------------------
        [CommandMethod("ExNonStaticMethod")]
        public void ExNonStaticMethod()
        {
            // This counter survives between calls only while the runtime keeps using the same
            // instance.
            m++;
            Dump("ExNonStatic::Method  ");
        }

        // ExCommand: LISP function
        // --------------------------------------------------------------------
        [LispFunction("ExNonStaticLispFunction")]
        public void ExNonStaticLispFunction(ResultBuffer objLispArguments)
        {
            // The LISP arguments are ignored; only the call count is tracked.
            l++;
            Dump("ExNonStatic::LispFunc");
        }
    }
}
