// Part of the drawing toolkit's stand-in (Teigha.LayerManager): the root filter of a drawing's layer filters, which lets all layers through.
namespace Teigha.LayerManager
{
	sealed class AllFilter : LayerFilter
	{
		internal AllFilter()
		{
			Name = "All";
		}

		public override bool AllowDelete => false;
		public override bool AllowRename => false;
	}
}
