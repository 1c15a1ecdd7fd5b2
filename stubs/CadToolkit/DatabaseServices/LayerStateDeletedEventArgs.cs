// Stands in for the toolkit's event of a deleted layer state (Teigha.DatabaseServices.LayerStateDeletedEventArgs): the state's name.
using System;

namespace Teigha.DatabaseServices
{
	public class LayerStateDeletedEventArgs : EventArgs
	{
		internal LayerStateDeletedEventArgs(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
