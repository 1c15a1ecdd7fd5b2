// Stands in for the CAD application's integer prompt (IntelliCAD.EditorInput): its options, its result and Editor.GetInteger.
using System;
using System.Globalization;

namespace IntelliCAD.EditorInput
{
	public class PromptIntegerOptions : PromptOptions
	{
		public PromptIntegerOptions(string message) : base(message)
		{
		}

		public bool AllowArbitraryInput { get; set; }
		public bool AllowNegative { get; set; } = true;
		public bool AllowZero { get; set; } = true;
		public bool AllowNone { get; set; }
		public int DefaultValue { get; set; }
		public bool UseDefaultValue { get; set; }
		public int LowerLimit { get; set; } = Int32.MinValue;
		public int UpperLimit { get; set; } = Int32.MaxValue;
	}

	public class PromptIntegerResult : PromptResult
	{
		internal PromptIntegerResult(PromptStatus status, int value = 0, string stringResult = null) : base(status, stringResult)
		{
			Value = value;
		}

		public int Value { get; }
	}

	public partial class Editor
	{
		/// <summary>
		/// Reads a whole number within what the options allow (OK; Enter gives the default when there is one),
		/// a keyword, or with AllowArbitraryInput any other text (Keyword); esc gives Cancel. Anything else is
		/// refused and asked again.
		/// </summary>
		public PromptIntegerResult GetInteger(PromptIntegerOptions options)
		{
			string prompt = options.UseDefaultValue ? options.Prompt.TrimEnd(' ', ':') + " <" + options.DefaultValue + ">: " : options.Prompt;
			while (true)
			{
				string input = Ask(prompt);
				if (input == null)
					return new PromptIntegerResult(PromptStatus.Cancel);
				if (input.Length == 0 && options.UseDefaultValue)
					return new PromptIntegerResult(PromptStatus.OK, options.DefaultValue);
				if (input.Length == 0 && options.AllowNone)
					return new PromptIntegerResult(PromptStatus.None);
				if (Int32.TryParse(input, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
				{
					if (value < 0 && !options.AllowNegative)
						WriteMessage("\nValue must be positive.");
					else if (value == 0 && !options.AllowZero)
						WriteMessage("\nValue must not be zero.");
					else if (value < options.LowerLimit || value > options.UpperLimit)
						WriteMessage("\nValue must be between " + options.LowerLimit + " and " + options.UpperLimit + ".");
					else
						return new PromptIntegerResult(PromptStatus.OK, value);
					continue;
				}
				string keyword = input.Length == 0 ? null : options.Keywords.Match(input);
				if (keyword != null || options.AllowArbitraryInput && input.Length > 0)
					return new PromptIntegerResult(PromptStatus.Keyword, stringResult: keyword ?? input);
				WriteMessage("\nRequires an integer value.");
			}
		}
	}
}
