// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its tree of layer filters (kept while the drawing is open, not saved).
using Teigha.LayerManager;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		LayerFilterTree layerFilters;

		/// <summary>The drawing's layer filters: unset, a root "All" filter with none nested, and current.</summary>
		public LayerFilterTree LayerFilters
		{
			get
			{
				if (layerFilters == null)
				{
					LayerFilter all = new AllFilter();
					layerFilters = new LayerFilterTree(all, all);
				}
				return layerFilters;
			}
			set => layerFilters = value;
		}
	}
}
