/*
 * Asks the user to select objects in the current space and renders them into an 800 by 450 bitmap
 * with white foreground and black background colors. The bitmap is then shown modally in
 * ExSelectionThumbnailViewForm.
 */
using Teigha.DatabaseServices;
using Teigha.Runtime;
using DotNetExamples.ExSelectionThumbnail;
using IntelliCAD.EditorInput;
using IntelliCAD.ApplicationServices;
using System.Runtime.Versioning;
using IntelliCAD.Internal;
using Teigha.Colors;

namespace DotNetExamples
{
    [SupportedOSPlatform("windows")]
    public static class ExSelectionThumbnailCommand
    {
        [CommandMethod("ExSelectionThumbnail")]
        public static void ExampleSelectionThumbnail()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            PromptSelectionOptions pso = new ();
            pso.AllowSubSelections = false;
            pso.RejectObjectsFromNonCurrentSpace = true;
            PromptSelectionResult psres = ed.GetSelection(pso);

            // A cancelled prompt or an empty selection ends the command without rendering or
            // opening a window.
            if (psres.Status == PromptStatus.OK && psres.Value.Count > 0)
            {
                ObjectIdCollection ids = new ObjectIdCollection((psres.Value).GetObjectIds());
                Color colorForegroundParam = Color.FromRgb(255, 255, 255);
                Color colorBackgroundParam = Color.FromRgb(0, 0, 0);

                // The 800 by 450 size matches the form's picture box, so the image fills it
                // exactly.
                System.Drawing.Bitmap image = Enviroments.GetEntitiesThumbnailImage(ids, db, 800, 450, null, colorForegroundParam, colorBackgroundParam);

                ExSelectionThumbnailViewForm viewForm = new ExSelectionThumbnailViewForm();
                viewForm.setImage(image);
                Application.ShowModalDialog(viewForm);
            }
        }
    }
}
