/*
 * Draws a chain of lines in the current space from points picked at the command line, with each
 * segment's end point becoming the next segment's start. Each segment is committed in its own
 * transaction, so segments drawn before Esc or Enter stay in the drawing.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;

namespace Example_Net_API
{
    public static class ExDraw
    {
        ////////////////////////////////////////////////////////////////
        // ExDrawLine
        [CommandMethod("DOTNET_EXAMPLES", "_ExDrawLine", "ExDrawLine", CommandFlags.Modal)]
        public static void ExDrawLine()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            PromptPointOptions ppo = new PromptPointOptions("\nStart Point");
            PromptPointResult ppr = ed.GetPoint(ppo);
            if (ppr.Status != PromptStatus.OK)
                return;
            Point3d start = ppr.Value;
            bool bStop = false;
            ppo = new PromptPointOptions("\nEnd Point");
            // bStop is never set, so the loop ends only through the break when the prompt returns
            // anything but OK; AllowNone lets Enter end it as well as Esc.
            while (!bStop)
            {
                ppo.AllowNone = true;
                ppo.BasePoint = start;
                ppo.UseBasePoint = true;
                ppr = ed.GetPoint(ppo);
                if (ppr.Status != PromptStatus.OK)
                    break;
                Point3d end = ppr.Value;
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    // CurrentSpaceId points at whichever space is current, and the record must be
                    // open for write to append the line.
                    BlockTableRecord btr = tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                    Line line = new Line(start, end);
                    // Applies the database's current defaults to the new line before it is
                    // appended.
                    line.SetDatabaseDefaults(doc.Database);
                    btr.AppendEntity(line);
                    tr.AddNewlyCreatedDBObject(line, true);
                    tr.Commit();
                }
                // Chaining: the point just picked becomes the base point that the next prompt
                // rubber-bands from.
                start = end;
                ppo = new PromptPointOptions("\nEnd Point (press <esc> to exit) ");
            }// while (!bStop)
        }// ExDrawLine()
    }// ExDraw
}// namespace Example_Net_API
