/*
 * Starts a program from bin under mono with each argument quoted, and feeds it the given input. It
 * returns the exit code with standard output followed by standard error.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>Runs a program of bin/ as a user does, as a child process under Mono.</summary>
    static class Run
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        public static (int Code, string Out) Exe(string name, string input, params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, name) + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true
            };
            // MONO_IOMAP=all makes Mono map backslashes and letter case in paths.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                p.StandardInput.Write(input ?? "");
                p.StandardInput.Close();
                // Error is read asynchronously while output is read to the end, so a child that
                // fills one pipe cannot stall on the other.
                var err = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output + err.Result);
            }
        }
    }
}
