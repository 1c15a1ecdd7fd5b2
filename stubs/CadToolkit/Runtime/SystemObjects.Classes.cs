// Stands in for the drawing toolkit's system objects (Teigha.Runtime.SystemObjects): the dictionary of runtime classes.
using System.Linq;

namespace Teigha.Runtime
{
	public static partial class SystemObjects
	{
		static Dictionary classes;

		/// <summary>The runtime class of each toolkit class, under its name.</summary>
		public static Dictionary ClassDictionary
		{
			get
			{
				if (classes == null)
				{
					classes = new Dictionary();
					foreach (System.Type type in typeof(RXObject).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(RXObject)) && t.IsPublic))
					{
						RXClass rxClass = RXObject.GetClass(type);
						classes.AtPut(rxClass.Name, rxClass);
					}
				}
				return classes;
			}
		}
	}
}
