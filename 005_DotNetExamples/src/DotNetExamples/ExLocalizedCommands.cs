using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;
using IcCore = IntelliCAD.ApplicationServices.Core;

namespace DotNetExamples
{
    /// <summary>
    /// Demonstrates localized command names using the
    /// globalNameId parameter of CommandMethod.
    /// </summary>
    class ExLocalizedCommands
    {
        /// <summary>
        /// Command with a localized global name.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES", "_ExHello", "ExHello", CommandFlags.Modal)]
        public static void HelloCommand()
        {
            // Arguments are group, global name and local name; the underscore-prefixed global name
            // stays usable whatever the local name is.
            IcCore.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nHello from DotNetExamples!");
        }

        /// <summary>
        /// Another localized command, for variety.
        /// </summary>
        [CommandMethod("DOTNET_EXAMPLES", "_ExGoodbye", "ExGoodbye", CommandFlags.Modal)]
        public static void GoodbyeCommand()
        {
            IcCore.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nGoodbye from DotNetExamples!");
        }
    }
}
