// Stands in for the toolkit's runtime class (Teigha.Runtime.RXClass): its name.
using System.Reflection;

namespace Teigha.Runtime
{
	public sealed partial class RXClass
	{
		/// <summary>The native class the type wraps: the one its Wrapper attribute names, else AcDb and the name of a database type, else the type's name.</summary>
		public string Name
		{
			get
			{
				var wrapper = type.GetCustomAttribute<WrapperAttribute>();
				if (wrapper != null)
					return wrapper.UnmanagedName;
				return type.Namespace == "Teigha.DatabaseServices" ? "AcDb" + type.Name : type.Name;
			}
		}
	}
}
