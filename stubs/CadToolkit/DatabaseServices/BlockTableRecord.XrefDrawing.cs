// Stands in for the toolkit's block (Teigha.DatabaseServices.BlockTableRecord): an external reference's drawing, loaded in a database of its own.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>An external reference block shows the model space of its drawing once that is loaded (ReloadXrefs): its entities are that drawing's.</summary>
	public partial class BlockTableRecord
	{
		Database xrefDatabase;

		public bool IsFromExternalReference => PathName.Length > 0;
		public bool IsResolved => xrefDatabase != null;

		/// <summary>The block's own entities, or those of its external drawing once loaded.</summary>
		IEnumerable<ObjectId> Entities => xrefDatabase == null ? entities : (BlockTableRecord)xrefDatabase.Find(xrefDatabase.CurrentSpaceId);

		internal void LoadXref()
		{
			var drawing = new Database(false, true);
			drawing.ReadDwgFile(PathName, System.IO.FileShare.Read, false, "");
			xrefDatabase = drawing;
		}
	}
}
