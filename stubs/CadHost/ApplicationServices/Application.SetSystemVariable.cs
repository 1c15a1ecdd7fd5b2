// Stands in for the CAD application's application object (IntelliCAD.ApplicationServices.Core.Application): setting a system variable, beside Application.cs.
using System;

namespace IntelliCAD.ApplicationServices.Core
{
	public static partial class Application
	{
		/// <summary>Sets a variable of the host's table; the value is kept in the variable's own type.</summary>
		public static void SetSystemVariable(string name, object value)
		{
			object old = GetSystemVariable(name);
			SystemVariables.Values[name] = Convert.ChangeType(value, old.GetType());
		}
	}
}
