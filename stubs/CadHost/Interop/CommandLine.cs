// Stands in for the CAD application's command line: the console, where prompts are shown and answers typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using Teigha.Geometry;

namespace IntelliCAD.Interop
{
	/// <summary>
	/// Shows a prompt and reads the line typed after it; typed input that comes from a file or pipe is echoed.
	/// Text sent to the command line (by a plug-in's window) is read first, as if typed. While it waits, the
	/// host lets its open windows handle their messages.
	/// </summary>
	static class CommandLine
	{
		static readonly Queue<string> sent = new Queue<string>();

		/// <summary>The line, or null when the input has ended.</summary>
		internal static string Read(string prompt)
		{
			if (System.Windows.Forms.Application.OpenForms.Count > 0)
				System.Windows.Forms.Application.DoEvents();
			Console.Write(prompt);
			if (sent.Count > 0)
			{
				Console.WriteLine(sent.Peek());
				return sent.Dequeue();
			}
			string line = Console.In.ReadLine();
			if (line != null && Console.IsInputRedirected)
				Console.WriteLine(line);
			return line;
		}

		/// <summary>Takes text as typed: each space or new line ends an answer (what follows the last one is left unsent).</summary>
		internal static void Send(string text)
		{
			string[] answers = text.Split(' ', '\n');
			for (int i = 0; i < answers.Length - 1; i++)
				sent.Enqueue(answers[i]);
		}

		/// <summary>A point typed as x,y or x,y,z.</summary>
		internal static bool TryPoint(string text, out Point3d point)
		{
			string[] parts = text.Split(',');
			var numbers = new double[3];
			point = new Point3d();
			if (parts.Length < 2 || parts.Length > 3)
				return false;
			for (int i = 0; i < parts.Length; i++)
				if (!Double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
					return false;
			point = new Point3d(numbers[0], numbers[1], numbers[2]);
			return true;
		}
	}
}
