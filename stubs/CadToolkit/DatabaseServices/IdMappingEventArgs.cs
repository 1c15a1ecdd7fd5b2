// Stands in for the toolkit's event data (Teigha.DatabaseServices.IdMappingEventArgs): the id pairs of a copy.
using System;

namespace Teigha.DatabaseServices
{
	public delegate void IdMappingEventHandler(object sender, IdMappingEventArgs e);

	public class IdMappingEventArgs : EventArgs
	{
		public IdMapping IdMapping { get; internal set; }
	}
}
