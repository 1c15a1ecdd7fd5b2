// Stands in for the toolkit's event of a renamed layer state (Teigha.DatabaseServices.LayerStateRenameEventArgs): its old and new names.
using System;

namespace Teigha.DatabaseServices
{
	public class LayerStateRenameEventArgs : EventArgs
	{
		internal LayerStateRenameEventArgs(string oldName, string newName)
		{
			OldName = oldName;
			NewName = newName;
		}

		public string OldName { get; }
		public string NewName { get; }
	}
}
