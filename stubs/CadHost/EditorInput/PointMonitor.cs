// Stands in for the CAD application's point monitor (IntelliCAD.EditorInput): the event's handler, arguments and context.
using System;
using System.Text;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);

	public class PointMonitorEventArgs : EventArgs
	{
		readonly StringBuilder toolTip = new StringBuilder();

		internal PointMonitorEventArgs(InputPointContext context)
		{
			Context = context;
		}

		public InputPointContext Context { get; }

		/// <summary>Adds to the tooltip shown at the point (the console prints it).</summary>
		public void AppendToolTipText(string value)
		{
			toolTip.Append(value);
		}

		internal string ToolTipText => toolTip.ToString();
	}

	/// <summary>How the point was come at: a point typed is taken as it is, with no snap, grip or history.</summary>
	[Flags]
	public enum PointHistoryBits
	{
		Default = 0
	}

	[Flags]
	public enum ObjectSnapMasks
	{
		NoOsnap = 0
	}

	/// <summary>A typed point, as the cursor passes over it; snapping does not move a typed point.</summary>
	public class InputPointContext
	{
		internal InputPointContext(Point3d rawPoint, Point3d lastPoint)
		{
			RawPoint = rawPoint;
			LastPoint = lastPoint;
		}

		public Point3d RawPoint { get; }
		public Point3d LastPoint { get; }
		public bool PointComputed => true;
		public PointHistoryBits History => PointHistoryBits.Default;
		public ObjectSnapMasks ObjectSnapMask => ObjectSnapMasks.NoOsnap;
		public ObjectSnapMasks ObjectSnapOverrides => ObjectSnapMasks.NoOsnap;
		public Point3d ComputedPoint => RawPoint;
		public Point3d CartesianSnappedPoint => RawPoint;
		public Point3d GrippedPoint => RawPoint;
		public Point3d ObjectSnappedPoint => RawPoint;
	}
}
