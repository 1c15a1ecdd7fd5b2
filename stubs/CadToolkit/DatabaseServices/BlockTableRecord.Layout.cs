// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): the layout of a space's block.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class BlockTableRecord
	{
		/// <summary>The layout whose block this is; Null for a block that is not a space.</summary>
		public ObjectId LayoutId => Database.Layouts.Select(e => (Layout)Database.Find(e.Value)).FirstOrDefault(l => l.BlockTableRecordId == ObjectId)?.ObjectId ?? ObjectId.Null;
	}
}
