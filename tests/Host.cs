using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Mono's WinForms is not safe with windows painted from two threads at once, and test classes show windows on
// threads of their own (the host's, the forms made in the tests): no two test collections run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the host stand-in in this process (its own Main, with typed input), for commands whose
    /// WinForms dialogs the test answers: each time a form shows, answer(form) is called on the
    /// host's thread and should set its fields and close it.
    /// </summary>
    static class Host
    {
        /// <summary>The runs of the host, one after another on its one thread, as in one session (its palettes stay from run to run).</summary>
        static readonly BlockingCollection<Action> runs = new BlockingCollection<Action>();

        /// <summary>A control of the host's thread, which runs each line's reading there.</summary>
        static Control hostThread;

        static Host()
        {
            var thread = new Thread(() =>
            {
                foreach (Action run in runs.GetConsumingEnumerable())
                    run();
            }) { IsBackground = true, Name = "Host" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static string Run(string input, Action<Form> answer, params string[] args)
        {
            return Run(new StringReader(input), answer, args);
        }

        /// <summary>As above, reading the typed input from the reader (on the host's thread, as the host asks for it).</summary>
        public static string Run(TextReader input, Action<Form> answer, params string[] args)
        {
            var output = new StringWriter();
            var ended = new ManualResetEventSlim();
            Exception failure = null;
            runs.Add(() =>
            {
                TextReader oldIn = Console.In;
                TextWriter oldOut = Console.Out;
                try
                {
                    if (hostThread == null)
                    {
                        hostThread = new Control();
                        IntPtr handle = hostThread.Handle;
                    }
                    Console.SetIn(new OnHostThread(input));
                    Console.SetOut(output);
                    using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            foreach (Form form in Application.OpenForms)
                                if (form.Visible && form.Modal) { answer(form); break; }
                        };
                        timer.Start();
                        Assembly.LoadFrom(Path.Combine(Tests.Run.Bin, "CadHost.exe")).EntryPoint.Invoke(null, new object[] { args });
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    Console.SetIn(oldIn);
                    Console.SetOut(oldOut);
                    ended.Set();
                }
            });
            Assert.True(ended.Wait(TimeSpan.FromMinutes(2)), "the host did not end:\n" + output);
            Assert.True(failure == null, "the host failed: " + failure + "\n" + output);
            return output.ToString();
        }

        /// <summary>The typed input, each line read on the host's thread (the host may ask for it from another, keeping its windows live meanwhile).</summary>
        sealed class OnHostThread : TextReader
        {
            readonly TextReader input;

            public OnHostThread(TextReader input)
            {
                this.input = input;
            }

            public override string ReadLine() => (string)hostThread.Invoke((Func<string>)input.ReadLine);
        }
    }

    /// <summary>Tests that run the host in this process share the console: they run one at a time.</summary>
    [CollectionDefinition("Host in-process", DisableParallelization = true)]
    public class HostInProcess { }
}
