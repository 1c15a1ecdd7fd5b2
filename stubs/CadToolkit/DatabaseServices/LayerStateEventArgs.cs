// Stands in for the toolkit's event of a layer state (Teigha.DatabaseServices.LayerStateEventArgs): the state's name.
using System;

namespace Teigha.DatabaseServices
{
	public class LayerStateEventArgs : EventArgs
	{
		internal LayerStateEventArgs(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
