// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): external references overlaid, and bound into their drawing.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>As AttachXref, for a reference that is not carried on when this drawing is itself referenced.</summary>
		public ObjectId OverlayXref(string fileName, string blockName)
		{
			ObjectId id = AttachXref(fileName, blockName);
			((BlockTableRecord)Find(id)).IsFromOverlayReference = true;
			return id;
		}

		/// <summary>Makes each resolved external reference an ordinary block holding copies of its drawing's model space entities.</summary>
		public void BindXrefs(ObjectIdCollection xrefIds, bool insertBind)
		{
			foreach (ObjectId id in xrefIds)
			{
				var block = (BlockTableRecord)Find(id);
				Database drawing = block.XrefDatabase;
				if (drawing == null)
					continue;
				var entities = new ObjectIdCollection(((BlockTableRecord)drawing.Find(drawing.CurrentSpaceId)).ToArray());
				drawing.WblockCloneObjects(entities, id, new IdMapping(), DuplicateRecordCloning.Ignore, false);
				block.PathName = "";
				block.IsFromOverlayReference = false;
				block.XrefDatabase = null;
			}
		}
	}
}
