// Stands in for the native filter array behind 015's LayerFilterCollection: the members its callers use, over a list.
using System.Collections;
using System.Collections.Generic;

namespace Teigha.LayerManager
{
	public sealed partial class LayerFilterCollection
	{
		readonly List<LayerFilter> filters = new List<LayerFilter>();

		public int Count => filters.Count;

		public LayerFilter this[int index] => filters[index];

		/// <summary>Nests the filter in the one the collection belongs to.</summary>
		public void Add(LayerFilter filter)
		{
			filters.Add(filter);
			filter.Parent = m_pLayerFilter;
		}

		public void Remove(LayerFilter filter)
		{
			if (filters.Remove(filter))
				filter.Parent = null;
		}

		public bool Contains(LayerFilter filter)
		{
			return filters.Contains(filter);
		}

		public IEnumerator GetEnumerator()
		{
			return new LayerFilterCollectionEnumerator(this);
		}
	}

	internal sealed partial class LayerFilterCollectionEnumerator
	{
		public object Current => m_col[m_i];
	}
}
