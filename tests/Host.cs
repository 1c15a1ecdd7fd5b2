using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Windows painted from two threads at once can crash Mono's X11 drawing (SIGSEGV in XDrawLine), and the host's
// palettes live on a thread of their own: no two test collections run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the host stand-in in this process (its own Main, with typed input), for commands whose
    /// WinForms dialogs the test answers: each time a form shows, answer(form) is called on the
    /// dialog's thread and should set its fields and close it.
    /// </summary>
    static class Host
    {
        public static string Run(string input, Action<Form> answer, params string[] args)
        {
            return Run(new StringReader(input), answer, args);
        }

        /// <summary>As above, reading the typed input from the reader (on the host's thread, as the host asks for it).</summary>
        public static string Run(TextReader input, Action<Form> answer, params string[] args)
        {
            var output = new StringWriter();
            var thread = new Thread(() =>
            {
                TextReader oldIn = Console.In;
                TextWriter oldOut = Console.Out;
                Console.SetIn(input);
                Console.SetOut(output);
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.Visible && form.Modal) { answer(form); break; }
                };
                timer.Start();
                try
                {
                    Assembly.LoadFrom(Path.Combine(Tests.Run.Bin, "CadHost.exe")).EntryPoint.Invoke(null, new object[] { args });
                }
                finally
                {
                    timer.Dispose();
                    Console.SetIn(oldIn);
                    Console.SetOut(oldOut);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the host did not end:\n" + output);
            return output.ToString();
        }
    }

    /// <summary>Xlib, made safe for the windows that this process's threads paint at once, before any window opens.</summary>
    static class XThreads
    {
        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        static extern int XInitThreads();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() => XInitThreads();
    }

    /// <summary>Tests that run the host in this process share the console: they run one at a time.</summary>
    [CollectionDefinition("Host in-process", DisableParallelization = true)]
    public class HostInProcess { }
}
