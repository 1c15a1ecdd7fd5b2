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
	}

	public class PromptAngleOptions : PromptOptions
	{
		public PromptAngleOptions(string message) : base(message)
		{
		}
	}

	public class PromptIntegerResult : PromptResult
	{
		internal PromptIntegerResult(PromptStatus status, int value) : base(status, null)
		{
			Value = value;
		}

		public int Value { get; }
	}

	public delegate void PromptIntegerOptionsEventHandler(object sender, PromptIntegerOptionsEventArgs e);
	public delegate void PromptDistanceOptionsEventHandler(object sender, PromptDistanceOptionsEventArgs e);
	public delegate void PromptAngleOptionsEventHandler(object sender, PromptAngleOptionsEventArgs e);
	public delegate void PromptIntegerResultEventHandler(object sender, PromptIntegerResultEventArgs e);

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
			PromptStatus status = AskNumber(new PromptAngleOptions(message), Number, "\nRequires valid numeric angle.", out double degrees);
			var result = new PromptDoubleResult(status, degrees * Math.PI / 180);
			PromptedForAngle?.Invoke(this, new PromptDoubleResultEventArgs());
			return result;
		}
	}
}
