// Stands in for the CAD application's number prompt (IntelliCAD.EditorInput): its options, its result, its
// events and Editor.GetDouble, and the reading of numbers that the other number prompts share.
using System;
using System.Globalization;

namespace IntelliCAD.EditorInput
{
	public class PromptDoubleOptions : PromptOptions
	{
		public PromptDoubleOptions(string message) : base(message)
		{
		}
	}

	public class PromptDoubleResult : PromptResult
	{
		internal PromptDoubleResult(PromptStatus status, double value = 0) : base(status, null)
		{
			Value = value;
		}

		public double Value { get; }
	}

	public delegate void PromptDoubleOptionsEventHandler(object sender, PromptDoubleOptionsEventArgs e);
	public delegate void PromptDoubleResultEventHandler(object sender, PromptDoubleResultEventArgs e);

	public class PromptDoubleOptionsEventArgs : EventArgs
	{
		internal PromptDoubleOptionsEventArgs()
		{
		}
	}

	public class PromptDoubleResultEventArgs : EventArgs
	{
		internal PromptDoubleResultEventArgs()
		{
		}
	}

	public partial class Editor
	{
		public event PromptDoubleOptionsEventHandler PromptingForDouble;
		public event PromptDoubleResultEventHandler PromptedForDouble;

		/// <summary>Reads a number (OK); Enter gives None, esc Cancel; anything else is asked again.</summary>
		public PromptDoubleResult GetDouble(string message)
		{
			PromptingForDouble?.Invoke(this, new PromptDoubleOptionsEventArgs());
			var result = new PromptDoubleResult(AskNumber(new PromptDoubleOptions(message), Number, "\nRequires numeric value.", out double value), value);
			PromptedForDouble?.Invoke(this, new PromptDoubleResultEventArgs());
			return result;
		}

		/// <summary>Asks until the answer is a number the parse takes (OK); Enter gives None, esc Cancel; anything else is asked again.</summary>
		PromptStatus AskNumber(PromptOptions options, Func<string, double?> parse, string error, out double value)
		{
			value = 0;
			while (true)
			{
				string input = Ask(options.Prompt);
				if (input == null)
					return PromptStatus.Cancel;
				if (input.Length == 0)
					return PromptStatus.None;
				double? number = parse(input);
				if (number != null)
				{
					value = number.Value;
					return PromptStatus.OK;
				}
				WriteMessage(error);
			}
		}

		static double? Number(string text)
		{
			return Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : (double?)null;
		}
	}
}
