/*
 * Loads a plugin from the file named in the first argument and starts it in the IntelliCAD process
 * whose ID is the second argument. Before starting it, it signals a global named event. Each
 * failure gets its own exit code: 1 for bad arguments, 2 if the plugin can't be created, 3 if
 * starting fails.
 */
using System;
using System.Threading;
using IntellicadDotNetSdk;


namespace DotNetPluginStarter
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args == null || args.Length != 2)
            {
                Console.WriteLine("This application should be started with two parameters: [plugin file name] [ID of IntelliCAD process] ");
                Environment.Exit(1);
                return;
            }

            // Convert.ToInt32 throws on a non-numeric ID, so that case ends in an exception rather
            // than an exit code.
            int processId = Convert.ToInt32(args[1]);
            string pluginFileName = args[0];      

            IntellicadPluginManager plugMgr = new IntellicadPluginManager();
            IIcadPlugin plugin = IcadInteraction.InstantiatePlugin(pluginFileName);
            if (plugin != null)
            {
                string reqEventName = "DotNetLoaderEvent";
                // OpenExisting throws if no other process has already created this event.
                EventWaitHandle dotNetLoaderEvent = EventWaitHandle.OpenExisting(@"Global\" + reqEventName);
                // The event is set before StartPlugin, so it is signalled even when starting then
                // fails.
                dotNetLoaderEvent.Set();

                if (!plugMgr.StartPlugin(processId, plugin, EventArgs.Empty))
                {
                    System.Windows.Forms.MessageBox.Show("Can not find ICAD COM model in system. Use command \"regsvr32 IcadAuto.dll\" for add ICAD COM model to system. ");

                    Environment.Exit(3);
                    return;
                }
            }
            else
            {
                Console.WriteLine("Can not instantiate plugin");
                Environment.Exit(2);
                return;
            }

        }
    }
}
