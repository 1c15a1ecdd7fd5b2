/*
 * Declares a method attribute that carries a command's global name and its command-line
 * properties, and applies it to one method that prints a greeting in the active document's command
 * line. The attribute stores the name as given and exposes it a second time with a fixed prefix
 * put in front.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using IntelliCAD.Interop;

namespace DotNetExamplesACAD
{
    /// <summary>
    /// Defines example of custom attribute usage.
    /// </summary>
    [System.AttributeUsage (System.AttributeTargets.Method, AllowMultiple=true, Inherited=false)]
    public class SpecialCommandAttribute : System.Attribute, Teigha.Runtime.ICommandLineCallable
    {
        /// <summary>
        /// The name is stored unchanged; the prefix is added only when GlobalName is read.
        /// </summary>
        public SpecialCommandAttribute (string globalName)
        {
            this.m_sGlobalNameWithoutPrefix = globalName;
        }
    
        public string GlobalNameWithoutPrefix { get { return this.m_sGlobalNameWithoutPrefix; } }
        string m_sGlobalNameWithoutPrefix;
    
        /// <summary>
        /// Built on each read by concatenation, so "PRINT_HELLO" gives
        /// "SPECIAL_COMMAND_PREFIX_PRINT_HELLO".
        /// </summary>
        public string GlobalName { get { return SpecialCommandAttribute.s_sSpecialCommandPrefix + this.m_sGlobalNameWithoutPrefix; } }
        static readonly string s_sSpecialCommandPrefix = "SPECIAL_COMMAND_PREFIX_";
    
        ////////////////////////////////////////////////////////////////

        public System.Type ContextMenuExtensionType { get; set; }
        public Teigha.Runtime.CommandFlags Flags { get; set; }
        public string GroupName { get; set; }
        public string HelpFileName { get; set; }
        public string HelpTopic { get; set; }
        public string LocalizedNameId { get; set; }
    }

    /// <summary>
    /// Example of declaring IntelliCAD command 'handler' in class with
    /// custom attribute.
    /// </summary>
    public class CommandWithCustomAttribute
    {
        /// <summary>
        /// Tagged with the custom attribute instead of CommandMethod; the method is a virtual
        /// instance method, so calling it needs an instance of the class.
        /// </summary>
        [SpecialCommand("PRINT_HELLO")]
        public virtual void PrintHello ()
        {
            Document oDocument = Application.DocumentManager.MdiActiveDocument;
            oDocument.Editor.WriteMessage("Hello from command with custom attribute in the " +
                                          "IntelliCAD DotNetExamples library");
        }
    }
}
