// Stands in for the toolkit's layer filter of a drawing (Teigha.DatabaseServices.Filters.LayerFilter): the layer names it lets through.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices.Filters
{
	public class LayerFilter : DBObject
	{
		readonly List<string> layers = new List<string>();

		public LayerFilter() : base(IntPtr.Zero, true)
		{
		}

		public int LayerCount => layers.Count;

		/// <summary>Valid when each layer it names is a layer of its drawing (a filter in no drawing names none it can check).</summary>
		public bool IsValid
		{
			get
			{
				Database database = ObjectId.Database;
				if (database == null)
					return false;
				var table = (LayerTable)database.Find(database.LayerTableId);
				return layers.TrueForAll(table.Has);
			}
		}

		public void Add(string layerName)
		{
			layers.Add(layerName);
		}

		public void Remove(string layerName)
		{
			layers.Remove(layerName);
		}

		public void GetAt(int index, ref string layerName)
		{
			layerName = layers[index];
		}
	}
}
