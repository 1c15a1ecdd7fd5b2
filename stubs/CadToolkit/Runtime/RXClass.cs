// Stands in for the toolkit's runtime class (Teigha.Runtime.RXClass): the class of a toolkit object.
using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace Teigha.Runtime
{
	public sealed class RXClass
	{
		/// <summary>Entity classes whose DXF name is not their class name in capitals.</summary>
		static readonly Dictionary<Type, string> dxfNames = new Dictionary<Type, string>
		{
			{ typeof(Polyline), "LWPOLYLINE" },
			{ typeof(Polyline2d), "POLYLINE" },
			{ typeof(DBText), "TEXT" },
			{ typeof(MLeader), "MULTILEADER" },
			{ typeof(Table), "ACAD_TABLE" },
			{ typeof(AttributeDefinition), "ATTDEF" },
		};

		readonly Type type;

		internal RXClass(Type type)
		{
			this.type = type;
		}

		public string DxfName => dxfNames.TryGetValue(type, out string name) ? name : type.Name.ToUpperInvariant();

		public bool IsDerivedFrom(RXClass other)
		{
			return other.type.IsAssignableFrom(type);
		}
	}
}
