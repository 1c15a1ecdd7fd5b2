// Stands in for the CAD application's command line: the console, where prompts are shown and answers typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using IntelliCAD.Windows;
using Teigha.Geometry;

namespace IntelliCAD.Interop
{
	/// <summary>Shows a prompt and reads the line typed after it; typed input that comes from a file or pipe is echoed.</summary>
	static class CommandLine
	{
		/// <summary>Answers given ahead (by LISP's command), read before the console's.</summary>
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
