// Stands in for the CAD application's distance prompt (IntelliCAD.EditorInput): its options and the reading of a distance (Editor.GetDistance, with its events, beside PromptNumber.cs).
using System;
using System.Globalization;
using IntelliCAD.Interop;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public class PromptDistanceOptions : PromptOptions
	{
		public PromptDistanceOptions(string message) : base(message)
		{
		}

		public bool UseBasePoint { get; set; }
		public Point3d BasePoint { get; set; }
	}

	public partial class Editor
	{
		/// <summary>
		/// Reads a distance: a number, or a point, whose distance from the base point it gives (with no base
		/// point, a second point is asked). Enter gives None, esc Cancel; anything else is asked again.
		/// </summary>
		PromptDoubleResult AskDistance(PromptDistanceOptions options)
		{
			while (true)
			{
				string input = Ask(options.Prompt);
				if (input == null)
					return new PromptDoubleResult(PromptStatus.Cancel);
				if (input.Length == 0)
					return new PromptDoubleResult(PromptStatus.None);
				if (Double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
					return new PromptDoubleResult(PromptStatus.OK, value);
				if (CommandLine.TryPoint(input, out Point3d point))
				{
					if (options.UseBasePoint)
						return new PromptDoubleResult(PromptStatus.OK, options.BasePoint.DistanceTo(point));
					PromptPointResult second = GetPoint(new PromptPointOptions("\nSecond point: "));
					return second.Status == PromptStatus.OK ? new PromptDoubleResult(PromptStatus.OK, point.DistanceTo(second.Value)) : new PromptDoubleResult(second.Status);
				}
				WriteMessage("\nRequires numeric distance or two points.");
			}
		}
	}
}
