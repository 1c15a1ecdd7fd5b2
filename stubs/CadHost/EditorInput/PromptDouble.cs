// Stands in for the CAD application's number prompt (IntelliCAD.EditorInput): its result and Editor.GetDouble.
using System;
using System.Globalization;

namespace IntelliCAD.EditorInput
{
	public class PromptDoubleResult : PromptResult
	{
		internal PromptDoubleResult(PromptStatus status, double value = 0) : base(status, null)
		{
			Value = value;
		}

		public double Value { get; }
	}

	public partial class Editor
	{
		/// <summary>Reads a number (OK); Enter gives None, esc Cancel; anything else is asked again.</summary>
		public PromptDoubleResult GetDouble(string message)
		{
			while (true)
			{
				string input = Ask(message);
				if (input == null)
					return new PromptDoubleResult(PromptStatus.Cancel);
				if (input.Length == 0)
					return new PromptDoubleResult(PromptStatus.None);
				if (Double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
					return new PromptDoubleResult(PromptStatus.OK, value);
				WriteMessage("\nRequires numeric value.");
			}
		}
	}
}
