// Stands in for the CAD application's command line: the console, where prompts are shown and answers typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Teigha.Geometry;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Interop
{
	/// <summary>Shows a prompt and reads the line typed after it; typed input that comes from a file or pipe is echoed.</summary>
	static class CommandLine
	{
		const int WM_KEYDOWN = 0x100, WM_CHAR = 0x102, VK_ESCAPE = 0x1b;

		/// <summary>Answers given ahead (by LISP's command or Editor.Command), read before the console's.</summary>
		static readonly Queue<string> fed = new Queue<string>();

		/// <summary>The line, or null when the input has ended.</summary>
		internal static string Read(string prompt)
		{
			Console.Write(prompt);
			if (fed.Count > 0)
			{
				Console.WriteLine(fed.Peek());
				return fed.Dequeue();
			}
			string line = Console.In.ReadLine();
			if (line != null)
				line = Keys(line);
			if (line != null && Console.IsInputRedirected)
				Console.WriteLine(line);
			return line;
		}

		/// <summary>Puts the answers ahead of the console's, in place of any left; null leaves none.</summary>
		internal static void Feed(IEnumerable<string> lines)
		{
			fed.Clear();
			foreach (string line in lines ?? new string[0])
				fed.Enqueue(line);
		}

		/// <summary>
		/// Hands each key of the line to the application's PreTranslateMessage: esc as its key going down,
		/// anything else as the characters typed, which a handler may change.
		/// </summary>
		static string Keys(string line)
		{
			try
			{
				if (!line.Trim().Equals("esc", StringComparison.OrdinalIgnoreCase))
					return new string(line.Select(c => (char)Application.TranslateKey(WM_CHAR, c)).ToArray());
				Application.TranslateKey(WM_KEYDOWN, VK_ESCAPE);
			}
			catch (NotImplementedException)
			{
				// Mono's WindowsBase has the key message (MSG) with no working members.
				Console.Write("\nKey messages can't be made on this machine: the line goes as typed.");
			}
			return line;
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
