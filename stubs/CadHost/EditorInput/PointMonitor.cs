// Stands in for the CAD application's point monitor (IntelliCAD.EditorInput): the event's handler, arguments and context.
using System;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
	public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);

	public class PointMonitorEventArgs : EventArgs
	{
		internal PointMonitorEventArgs(InputPointContext context)
		{
			Context = context;
		}

		public InputPointContext Context { get; }
	}

	public class InputPointContext
	{
		internal InputPointContext(Point3d rawPoint)
		{
			RawPoint = rawPoint;
		}

		public Point3d RawPoint { get; }
	}
}
