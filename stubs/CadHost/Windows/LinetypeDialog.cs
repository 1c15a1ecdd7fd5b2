// Stands in for the CAD application's linetype dialog (IntelliCAD.Windows.LinetypeDialog): the drawing's linetypes to choose from.
using System;
using System.Linq;
using Teigha.DatabaseServices;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace IntelliCAD.Windows
{
	public class LinetypeDialog
	{
		public bool IncludeByBlockByLayer { get; set; }
		public ObjectId Linetype { get; set; }

		/// <summary>Lists the linetypes (ByBlock and ByLayer only when included); true when one was chosen.</summary>
		public bool? ShowModal()
		{
			Database database = Application.DocumentManager.MdiActiveDocument.Database;
			ObjectId[] ids = database.LinetypeTableId.IsNull ? new ObjectId[0] : ((LinetypeTable)database.LinetypeTableId.Open(OpenMode.ForRead))
				.Where(id => IncludeByBlockByLayer || !new[] { "ByBlock", "ByLayer" }.Contains(Name(id), StringComparer.OrdinalIgnoreCase)).ToArray();
			int chosen = ListDialog.Choose("Linetype", ids.Select(Name).ToArray(), Array.IndexOf(ids, Linetype));
			if (chosen < 0)
				return false;
			Linetype = ids[chosen];
			return true;
		}

		static string Name(ObjectId id)
		{
			return ((LinetypeTableRecord)id.Open(OpenMode.ForRead)).Name;
		}
	}
}
