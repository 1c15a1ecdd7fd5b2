// Stands in for the CAD application's command line: the console, where prompts are shown and answers typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IntelliCAD.Windows;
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

		/// <summary>Text sent to the command line (by a palette's button), read next, as if typed.</summary>
		static readonly Queue<string> sent = new Queue<string>();

		/// <summary>The typed line awaited while the palettes stay live; text sent before it comes is read first, and it waits for the next read.</summary>
		static Task<string> typed;

		/// <summary>
		/// The line, or null when the input has ended. Once a palette set is made, the typed line is read on
		/// another thread while this one, the only one that shows windows, keeps handling their messages.
		/// </summary>
		internal static string Read(string prompt)
		{
			Console.Write(prompt);
			if (fed.Count > 0)
			{
				Console.WriteLine(fed.Peek());
				return fed.Dequeue();
			}
			if (PaletteSet.Made)
			{
				TextReader input = Console.In;
				typed = typed ?? Task.Run(() => input.ReadLine());
				while (sent.Count == 0 && !typed.Wait(10))
					System.Windows.Forms.Application.DoEvents();
			}
			if (sent.Count > 0)
			{
				Console.WriteLine(sent.Peek());
				return sent.Dequeue();
			}
			string line = typed != null ? typed.Result : Console.In.ReadLine();
			typed = null;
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

		/// <summary>Takes text as typed: each space or new line ends an answer (what follows the last one is left unsent).</summary>
		internal static void Send(string text)
		{
			string[] answers = text.Split(' ', '\n');
			for (int i = 0; i < answers.Length - 1; i++)
				sent.Enqueue(answers[i]);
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
