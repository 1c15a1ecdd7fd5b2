// Stand-in for the host's plug-in SDK: hands a plug-in to a running host process.
using System;
using System.Diagnostics;

namespace IntellicadDotNetSdk
{
    public class IntellicadPluginManager
    {
        /// <summary>Answers whether the host process with this id is running; the stand-in has no host to hand the plug-in to.</summary>
        public bool StartPlugin(int processId, IIcadPlugin plugin, EventArgs e)
        {
            try
            {
                using (Process host = Process.GetProcessById(processId))
                    return !host.HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }
}
