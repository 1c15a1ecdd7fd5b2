using IntelliCAD.EditorInput;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DwgComparer
{
	public static class Utils
	{
		/// <summary>
		/// Asks the host for a drawing file to open. Returns its path, or an empty string when the user
		/// chose none.
		/// </summary>
		public static string SelFileDwg(string title, string defaultPath)
		{
			Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
			PromptOpenFileOptions options = new PromptOpenFileOptions(title);
			options.Filter = "Drawing (*.dwg)|*.dwg";
			options.InitialDirectory = defaultPath;
			PromptFileNameResult result = ed.GetFileNameForOpen(options);
			return result.Status == PromptStatus.OK ? result.StringResult : string.Empty;
		}

		/// <summary>
		/// Makes sure the drawing has the layer, in the given colour.
		/// </summary>
		public static void CreateLayer(Database db, string name, Color color)
		{
			using (Transaction tr = db.TransactionManager.StartTransaction())
			{
				LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
				LayerTableRecord ltr;
				if (lt.Has(name))
				{
					ltr = (LayerTableRecord)tr.GetObject(lt[name], OpenMode.ForWrite);
				}
				else
				{
					ltr = new LayerTableRecord();
					ltr.Name = name;
					lt.UpgradeOpen();
					lt.Add(ltr);
					tr.AddNewlyCreatedDBObject(ltr, true);
				}
				ltr.Color = color;
				tr.Commit();
			}
		}
	}
}
