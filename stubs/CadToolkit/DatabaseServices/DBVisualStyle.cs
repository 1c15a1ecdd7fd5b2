// Stands in for the toolkit's visual style (Teigha.DatabaseServices.DBVisualStyle): its description, kind and traits.
using System;
using System.Collections.Generic;
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
	public class DBVisualStyle : DBObject
	{
		readonly Dictionary<VisualStyleProperty, object> traits = new Dictionary<VisualStyleProperty, object>();

		public DBVisualStyle() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public VisualStyleType Type { get; set; }
		public bool InternalUseOnly { get; set; }

		/// <summary>The trait's value; an unset trait holds none.</summary>
		public Variant GetTrait(VisualStyleProperty property)
		{
			return new Variant(traits.TryGetValue(property, out object value) ? value : null);
		}
	}
}
