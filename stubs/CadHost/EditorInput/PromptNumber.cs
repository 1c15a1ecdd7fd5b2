// Stands in for the CAD application's integer, distance and angle prompts (IntelliCAD.EditorInput): their
// options, results, events and Editor methods; they read numbers as GetDouble does (PromptDouble.cs).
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

	public class PromptAngleOptions : PromptOptions
	{
		public PromptAngleOptions(string message) : base(message)
		{
		}
	}

	public class PromptIntegerResult : PromptResult
	{
		internal PromptIntegerResult(PromptStatus status, int value = 0, string stringResult = null) : base(status, stringResult)
		{
			Value = value;
		}

		public int Value { get; }
	}

	public delegate void PromptIntegerOptionsEventHandler(object sender, PromptIntegerOptionsEventArgs e);
	public delegate void PromptDistanceOptionsEventHandler(object sender, PromptDistanceOptionsEventArgs e);
	public delegate void PromptAngleOptionsEventHandler(object sender, PromptAngleOptionsEventArgs e);
	public delegate void PromptIntegerResultEventHandler(object sender, PromptIntegerResultEventArgs e);

	/// <summary>
	/// These event arguments carry nothing in this stub, while the application's own prompt event
	/// arguments give the handler the prompt's options or its result.
	/// </summary>
	public class PromptIntegerOptionsEventArgs : EventArgs
	{
		internal PromptIntegerOptionsEventArgs()
		{
		}
	}

	public class PromptDistanceOptionsEventArgs : EventArgs
	{
		internal PromptDistanceOptionsEventArgs()
		{
		}
	}

	public class PromptAngleOptionsEventArgs : EventArgs
	{
		internal PromptAngleOptionsEventArgs()
		{
		}
	}

	public class PromptIntegerResultEventArgs : EventArgs
	{
		internal PromptIntegerResultEventArgs()
		{
		}
	}

	public partial class Editor
	{
		public event PromptIntegerOptionsEventHandler PromptingForInteger;
		public event PromptIntegerResultEventHandler PromptedForInteger;
		public event PromptDistanceOptionsEventHandler PromptingForDistance;
		public event PromptDoubleResultEventHandler PromptedForDistance;
		public event PromptAngleOptionsEventHandler PromptingForAngle;
		public event PromptDoubleResultEventHandler PromptedForAngle;

		public PromptIntegerResult GetInteger(string message)
		{
			PromptingForInteger?.Invoke(this, new PromptIntegerOptionsEventArgs());
			PromptStatus status = AskNumber(new PromptIntegerOptions(message), text =>
				Int32.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : (double?)null, "\nRequires an integer value.", out double value);
			var result = new PromptIntegerResult(status, (int)value);
			PromptedForInteger?.Invoke(this, new PromptIntegerResultEventArgs());
			return result;
		}

		/// <summary>
		/// Reads a whole number within what the options allow (OK; Enter gives the default when there is one),
		/// a keyword, or with AllowArbitraryInput any other text (Keyword); esc gives Cancel. Anything else is
		/// refused and asked again.
		/// </summary>
		public PromptIntegerResult GetInteger(PromptIntegerOptions options)
		{
			PromptingForInteger?.Invoke(this, new PromptIntegerOptionsEventArgs());
			PromptIntegerResult result = AskInteger(options);
			PromptedForInteger?.Invoke(this, new PromptIntegerResultEventArgs());
			return result;
		}

		PromptIntegerResult AskInteger(PromptIntegerOptions options)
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

		public PromptDoubleResult GetDistance(string message)
		{
			return GetDistance(new PromptDistanceOptions(message));
		}

		/// <summary>As PromptDistance.cs reads it.</summary>
		public PromptDoubleResult GetDistance(PromptDistanceOptions options)
		{
			PromptingForDistance?.Invoke(this, new PromptDistanceOptionsEventArgs());
			PromptDoubleResult result = AskDistance(options);
			PromptedForDistance?.Invoke(this, new PromptDoubleResultEventArgs());
			return result;
		}

		/// <summary>An angle typed in degrees, counter-clockwise from the X axis; the value is in radians.</summary>
		public PromptDoubleResult GetAngle(string message)
		{
			PromptingForAngle?.Invoke(this, new PromptAngleOptionsEventArgs());
			// The angle is read only as a typed number of degrees, which this stub turns into
			// radians; the application's GetAngle also takes a point, giving the angle from the
			// base point or to a second point, and this stub takes no point at all.
			PromptStatus status = AskNumber(new PromptAngleOptions(message), Number, "\nRequires valid numeric angle.", out double degrees);
			var result = new PromptDoubleResult(status, degrees * Math.PI / 180);
			PromptedForAngle?.Invoke(this, new PromptDoubleResultEventArgs());
			return result;
		}
	}
}
