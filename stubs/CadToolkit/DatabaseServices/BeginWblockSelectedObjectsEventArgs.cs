// Stands in for the toolkit's event data (Teigha.DatabaseServices.BeginWblockSelectedObjectsEventArgs): the start of writing selected objects out.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void BeginWblockSelectedObjectsEventHandler(object sender, BeginWblockSelectedObjectsEventArgs e);

	public class BeginWblockSelectedObjectsEventArgs : EventArgs
	{
		public Database From { get; internal set; }

		public Teigha.Geometry.Point3d InsertionPoint { get; internal set; }
	}
}
