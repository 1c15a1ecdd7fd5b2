// Stands in for the CAD application's system variable event arguments (IntelliCAD.ApplicationServices): the variable's name.
using System;

namespace IntelliCAD.ApplicationServices
{
	public class SystemVariableChangedEventArgs : EventArgs
	{
		internal SystemVariableChangedEventArgs(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
