// Stands in for the drawing toolkit's layer filter (Teigha.LayerManager.LayerFilter): a filter and the filters nested in it.
namespace Teigha.LayerManager
{
	public class LayerFilter
	{
		LayerFilterCollection nestedFilters;

		public LayerFilter()
		{
		}

		/// <summary>The filters nested in this one; the same collection each time.</summary>
		public LayerFilterCollection NestedFilters
		{
			get
			{
				if (nestedFilters == null)
					nestedFilters = new LayerFilterCollection(System.IntPtr.Zero, this);
				return nestedFilters;
			}
		}
	}
}
