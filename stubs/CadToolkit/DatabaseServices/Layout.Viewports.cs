// Stands in for the toolkit's layout (Teigha.DatabaseServices.Layout): the viewports on it.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Layout
	{
		/// <summary>The viewports in the layout's block, in the order they were added.</summary>
		public ObjectIdCollection GetViewports()
		{
			var block = (BlockTableRecord)Database.Find(BlockTableRecordId);
			return new ObjectIdCollection(block.Where(id => Database.Find(id) is Viewport).ToArray());
		}
	}
}
