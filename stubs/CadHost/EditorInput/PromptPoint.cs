// Stands in for the CAD application's point prompt (IntelliCAD.EditorInput): its options, its result, its
// events and Editor.GetPoint; a corner is a point asked from a base point.
using System;
using Teigha.Geometry;
using IntelliCAD.Interop;

namespace IntelliCAD.EditorInput
{
	public class PromptPointOptions : PromptOptions
	{
		public PromptPointOptions(string message) : base(message)
		{
		}

		public bool AllowNone { get; set; }
		public bool AllowArbitraryInput { get; set; }
		public bool UseBasePoint { get; set; }
		public Point3d BasePoint { get; set; }
	}

	public class PromptPointResult : PromptResult
	{
		internal PromptPointResult(PromptStatus status, Point3d value = default(Point3d), string stringResult = null) : base(status, stringResult)
		{
			Value = value;
		}

		public Point3d Value { get; }
	}

	public delegate void PromptPointOptionsEventHandler(object sender, PromptPointOptionsEventArgs e);
	public delegate void PromptPointResultEventHandler(object sender, PromptPointResultEventArgs e);

	/// <summary>
	/// Empty in this stub; the application's point prompt event args carry the options.
	/// </summary>
	public class PromptPointOptionsEventArgs : EventArgs
	{
		internal PromptPointOptionsEventArgs()
		{
		}
	}

	/// <summary>
	/// Holds no result here, unlike the application's args, which carry the prompt result.
	/// </summary>
	public class PromptPointResultEventArgs : EventArgs
	{
		internal PromptPointResultEventArgs()
		{
		}
	}

	public partial class Editor
	{
		Point3d lastPoint;

		public event PromptPointOptionsEventHandler PromptingForPoint;
		public event PromptPointResultEventHandler PromptedForPoint;
		public event PromptPointOptionsEventHandler PromptingForCorner;
		public event PromptPointResultEventHandler PromptedForCorner;

		public PromptPointResult GetPoint(string message)
		{
			return GetPoint(new PromptPointOptions(message));
		}

		public PromptPointResult GetPoint(PromptPointOptions options)
		{
			PromptingForPoint?.Invoke(this, new PromptPointOptionsEventArgs());
			PromptPointResult result = AskPoint(options);
			PromptedForPoint?.Invoke(this, new PromptPointResultEventArgs());
			return result;
		}

		/// <summary>
		/// Reads x,y[,z] (OK, after PointMonitor sees the point), a keyword (Keyword), Enter (the default
		/// keyword, else None when AllowNone) or esc (Cancel); anything else is asked again.
		/// </summary>
		internal PromptPointResult AskPoint(PromptPointOptions options)
		{
			while (true)
			{
				string input = Ask(options.Prompt);
				if (input == null)
					return new PromptPointResult(PromptStatus.Cancel);
				if (input.Length == 0 && options.Keywords.Default != null)
					return new PromptPointResult(PromptStatus.Keyword, stringResult: options.Keywords.Default);
				if (input.Length == 0 && options.AllowNone)
					return new PromptPointResult(PromptStatus.None);
				if (CommandLine.TryPoint(input, out Point3d point))
				{
					var e = new PointMonitorEventArgs(new InputPointContext(point, lastPoint));
					PointMonitor?.Invoke(this, e);
					if (e.ToolTipText.Length > 0)
						WriteMessage("\n" + e.ToolTipText);
					lastPoint = point;
					return new PromptPointResult(PromptStatus.OK, point);
				}
				string keyword = input.Length == 0 ? null : options.Keywords.Match(input);
				if (keyword != null || options.AllowArbitraryInput && input.Length > 0)
					return new PromptPointResult(PromptStatus.Keyword, stringResult: keyword ?? input);
				WriteMessage("\nPoint or option keyword required.");
			}
		}
	}
}
