/*
 * Registers example commands that drive the active document's Editor. They pick and snap a point,
 * drag a selection with a live preview and then move it, and run each Get prompt with its
 * Prompting/Prompted handlers attached only for that one call. Other commands open file dialogs,
 * or select drawing entities by type, subentity flag or color and leave them as the implied
 * selection. Two command pairs attach and detach handlers on the application's PreTranslateMessage
 * event. One reports Esc key presses; the other rewrites typed lowercase letters to uppercase
 * before they are processed. The commands keep no state between calls apart from those message
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using IcApp = IntelliCAD.ApplicationServices.Core.Application;
using IcAppServices = IntelliCAD.ApplicationServices;
using TdDb = Teigha.DatabaseServices;
using IcEdInput = IntelliCAD.EditorInput;
using System.Windows.Threading;

namespace DotNetExamples
{
    public static partial class ExEditor
    {
        /// <summary>
        /// Example for the Snap method of the Editor class
        /// </summary>

        [CommandMethod("ExSnap")]
        public static void ExampleSnap()
        {
            // The editor belongs to whichever document is active when the command starts, and it
            // serves both the prompt and the snap.
            IcEdInput.Editor ed;
            ed = IcApp.DocumentManager.MdiActiveDocument.Editor;

            IcEdInput.PromptPointResult ppr;
            try {
                // Cancel or Enter gives a status other than OK, and the command then returns
                // silently without calling Snap.
                ppr = ed.GetPoint("\nPoint");
                if (ppr.Status != IcEdInput.PromptStatus.OK)
                    return;
                // Only a picked point is passed to Snap; a failed "near" snap ends in the catch below.
                Point3d point = ed.Snap("near", ppr.Value);
                ed.WriteMessage("\nPoint: {0}", point);
            } catch (System.Exception){
                // Any exception from GetPoint, Snap or WriteMessage lands here, so the same
                // message is shown whatever failed.
                ed.WriteMessage("\nNo Snap point found.");
            }
        }

        /// <summary>
        /// Example for the Drag method of the Editor class
        /// </summary>

        [CommandMethod("ExDragging")]
        public static void ExampleDragging()
        {
            // Document, database and editor all come from the active document, so the transaction
            // and the prompts work on the same drawing.
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // Select the objects to drag
            IcEdInput.PromptSelectionResult psr = ed.GetSelection();
            // Cancelling the selection exits before a transaction is started, so nothing is
            // highlighted or changed.
            if (psr.Status != IcEdInput.PromptStatus.OK)
                return;

            // Transaction to manage highlighting
            using (Transaction trans = db.TransactionManager.StartTransaction()) {
                // Declared outside the try so the finally block can unhighlight exactly the
                // entities that were opened and highlighted, even if the loop stops part way.
                List<Teigha.DatabaseServices.Entity> ents = new List<Teigha.DatabaseServices.Entity>();

                // Protect against exceptions while dragging
                try {
                    // Highlight and add all the entities to the list
                    IcEdInput.SelectionSet ss = psr.Value;
                    foreach (ObjectId id in ss.GetObjectIds()) {
                        // Each selected id is opened for write because TransformBy later changes
                        // it; the cast expects every selected object to be an Entity.
                        Teigha.DatabaseServices.Entity ent = (Teigha.DatabaseServices.Entity)trans.GetObject(id, OpenMode.ForWrite);
                        ent.Highlight();
                        // The list keeps the opened objects, so the final move and the unhighlight
                        // reuse them without reopening them through the transaction.
                        ents.Add(ent);
                    }

                    // Ask for a base point in UCS-coordinates
                    IcEdInput.PromptPointOptions ppo = new IcEdInput.PromptPointOptions("\nBase point");
                    // With AllowNone, pressing Enter returns status None rather than OK, which
                    // takes the same early return as a cancel.
                    ppo.AllowNone = true;
                    IcEdInput.PromptPointResult ppr = ed.GetPoint(ppo);
                    // This return still runs the finally block, and the using block then disposes
                    // the transaction without reaching Commit.
                    if (ppr.Status != IcEdInput.PromptStatus.OK)
                        return;

                    // Convert the base point from UCS- in WCS-coordinates
                    Matrix3d ucs = ed.CurrentUserCoordinateSystem;
                    // For example, with a UCS whose origin is moved to (100,0,0) and axes
                    // unchanged, a pick at (2,3,0) becomes (102,3,0) in WCS.
                    Point3d basePoint = ppr.Value.TransformBy(ucs);

                    // Setup the prompt options
                    IcEdInput.PromptDragOptions pdo = new IcEdInput.PromptDragOptions(ss, "\nSecond point", delegate(Point3d pt, ref Matrix3d xform) {
                        // Check for key point
                        if (pt.IsEqualTo(basePoint))
                            return IcEdInput.SamplerStatus.NoChange;

                        // Use displacement matrix to return updated transformation
                        xform = Matrix3d.Displacement(basePoint.GetVectorTo(pt.TransformBy(ucs)));
                        // OK hands the updated xform back to the editor for the preview of this
                        // sample.
                        return IcEdInput.SamplerStatus.OK;
                    });
                    // With AllowNone, Enter ends the drag with a status other than OK, so no
                    // entity is moved.
                    pdo.AllowNone = true;

                    // Drag the selection set
                    IcEdInput.PromptPointResult pdr = ed.Drag(pdo);
                    // Only an OK result moves the entities; on cancel or Enter the loop is
                    // skipped, but the transaction is still committed with no changes.
                    if (pdr.Status == IcEdInput.PromptStatus.OK) {
                        // Use displacement matrix to permanently transform entities
                        Matrix3d xform = Matrix3d.Displacement(basePoint.GetVectorTo(pdr.Value.TransformBy(ucs)));
                        foreach (Teigha.DatabaseServices.Entity ent in ents) {
                            // TransformBy changes the entity's geometry through the open
                            // transaction; the change persists only if Commit below is reached.
                            ent.TransformBy(xform);
                        }
                    }
                } finally {
                    // Protect against exceptions while unhighlighting
                    foreach (Teigha.DatabaseServices.Entity ent in ents) {
                        // Runs on normal exit, early return and exception alike, so the highlight
                        // never outlives the command; a pending exception propagates after this
                        // loop and skips Commit.
                        ent.Unhighlight();                
                    }
                }

                // Reached only when no exception escaped and neither prompt returned early; it
                // persists any transforms applied above.
                trans.Commit();
            }
        }

        /// <summary>
        /// Example for the GetAngle method of the Editor class
        /// </summary>
        [CommandMethod("ExAngleEvent")]
        public static void ExampleAngleEvents()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // Handlers are attached immediately before the prompt so that they take part in this
            // GetAngle call.
            ed.PromptingForAngle += new IcEdInput.PromptAngleOptionsEventHandler(editor_PromptingForAngle);
            ed.PromptedForAngle += new IcEdInput.PromptDoubleResultEventHandler(editor_PromptedForAngle);

            IcEdInput.PromptDoubleResult pdr = ed.GetAngle("\nAngle");

            // Removal works with a fresh delegate because delegates compare equal when target and
            // method match; without it, later angle prompts in this editor would keep invoking
            // these handlers.
            ed.PromptingForAngle -= new IcEdInput.PromptAngleOptionsEventHandler(editor_PromptingForAngle);
            ed.PromptedForAngle -= new IcEdInput.PromptDoubleResultEventHandler(editor_PromptedForAngle);
        }

        /// <summary>
        /// Receives the angle prompt's options through e; the empty body leaves the prompt as it
        /// was.
        /// </summary>
        private static void editor_PromptingForAngle(object sender, IcEdInput.PromptAngleOptionsEventArgs e)
        {

        }

        /// <summary>
        /// Receives the angle prompt's result through e; the empty body leaves the command's flow
        /// unchanged.
        /// </summary>
        private static void editor_PromptedForAngle(object sender, IcEdInput.PromptDoubleResultEventArgs e)
        {

        }

        /// <summary>
        /// Example for the GetCorner method of the Editor class
        /// </summary>
        [CommandMethod("ExCornerEvent")]
        public static void ExampleCornerEvents()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // Ask for the first point
            IcEdInput.PromptPointResult ppr1 = ed.GetPoint("\nFirst Corner");
            // Corner handlers are attached only after a first point is picked, so cancelling the
            // first prompt never subscribes them.
            if (ppr1.Status == IcEdInput.PromptStatus.OK) {
                ed.PromptingForCorner += new IcEdInput.PromptPointOptionsEventHandler(editor_PromptingForCorner);
                ed.PromptedForCorner += new IcEdInput.PromptPointResultEventHandler(editor_PromptedForCorner);

                // Show the rubber band box while prompting for the second point
                IcEdInput.PromptPointResult ppr2 = ed.GetCorner("\nSecond Corner", ppr1.Value);

                // Detached inside the same branch that attached them, so every subscription here
                // is paired with exactly one removal.
                ed.PromptingForCorner -= new IcEdInput.PromptPointOptionsEventHandler(editor_PromptingForCorner);
                ed.PromptedForCorner -= new IcEdInput.PromptPointResultEventHandler(editor_PromptedForCorner);
            }
        }

        /// <summary>
        /// Gets the corner result through e; with an empty body it has no effect on the outcome of
        /// GetCorner.
        /// </summary>
        private static void editor_PromptedForCorner(object sender, IcEdInput.PromptPointResultEventArgs e)
        {

        }

        /// <summary>
        /// Gets the corner prompt's options through e before the rubber band prompt runs its
        /// course; the body does nothing with them.
        /// </summary>
        private static void editor_PromptingForCorner(object sender, IcEdInput.PromptPointOptionsEventArgs e)
        {

        }

        /// <summary>
        /// Example for the GetDistance method of the Editor class
        /// </summary>
        [CommandMethod("ExDistanceEvent")]
        public static void ExampleDistanceEvents()
        {

            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;
                    
            // Follows the angle example's attach, prompt, detach order, applied to the distance
            // prompt's pair of events.
            ed.PromptingForDistance += new IcEdInput.PromptDistanceOptionsEventHandler(editor_PromptingForDistance);
            ed.PromptedForDistance += new IcEdInput.PromptDoubleResultEventHandler(editor_PromptedForDistance);

            IcEdInput.PromptDoubleResult pdr = ed.GetDistance("\nDistance");

            ed.PromptingForDistance -= new IcEdInput.PromptDistanceOptionsEventHandler(editor_PromptingForDistance);
            ed.PromptedForDistance -= new IcEdInput.PromptDoubleResultEventHandler(editor_PromptedForDistance);
        }

        /// <summary>
        /// Receives the distance answer through e; the empty body changes nothing.
        /// </summary>
        private static void editor_PromptedForDistance(object sender, IcEdInput.PromptDoubleResultEventArgs e)
        {

        }

        private static void editor_PromptingForDistance(object sender, IcEdInput.PromptDistanceOptionsEventArgs e)
        {

        }


        /// <summary>
        /// Example for the GetDouble method of the Editor class
        /// </summary>
        [CommandMethod("ExDoubleEvent")]
        public static void ExampleDoubleEvents()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // Attach, prompt and detach follow the same order as the other event examples, here
            // for GetDouble.
            ed.PromptingForDouble += new IcEdInput.PromptDoubleOptionsEventHandler(editor_PromptingForDouble);
            ed.PromptedForDouble += new IcEdInput.PromptDoubleResultEventHandler(editor_PromptedForDouble);

            IcEdInput.PromptDoubleResult pdr = ed.GetDouble("\nDouble");

            ed.PromptingForDouble -= new IcEdInput.PromptDoubleOptionsEventHandler(editor_PromptingForDouble);
            ed.PromptedForDouble -= new IcEdInput.PromptDoubleResultEventHandler(editor_PromptedForDouble);
        }

        private static void editor_PromptedForDouble(object sender, IcEdInput.PromptDoubleResultEventArgs e)
        {

        }

        private static void editor_PromptingForDouble(object sender, IcEdInput.PromptDoubleOptionsEventArgs e)
        {

        }


        /// <summary>
        /// Example for the GetEntity method of the Editor class
        /// </summary>
        [CommandMethod("ExEntityEvent")]
        public static void ExampleEntityEvents()
        {

            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // The entity handlers are in place only while GetEntity runs and are removed right
            // after it returns.
            ed.PromptingForEntity += new IcEdInput.PromptEntityOptionsEventHandler(editor_PromptingForEntity);
            ed.PromptedForEntity += new IcEdInput.PromptEntityResultEventHandler(editor_PromptedForEntity);

            IcEdInput.PromptEntityResult per = ed.GetEntity("\nEntity");

            ed.PromptingForEntity -= new IcEdInput.PromptEntityOptionsEventHandler(editor_PromptingForEntity);
            ed.PromptedForEntity -= new IcEdInput.PromptEntityResultEventHandler(editor_PromptedForEntity);

        }

        private static void editor_PromptedForEntity(object sender, IcEdInput.PromptEntityResultEventArgs e)
        {

        }

        private static void editor_PromptingForEntity(object sender, IcEdInput.PromptEntityOptionsEventArgs e)
        {

        }

        /// <summary>
        /// Example for the GetInteger method of the Editor class
        /// </summary>
        [CommandMethod("ExIntegerEvent")]
        public static void ExampleIntegerEvents()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // The integer handlers follow the same pairing: one add before GetInteger and one
            // matching removal after it.
            ed.PromptingForInteger += new IcEdInput.PromptIntegerOptionsEventHandler(editor_PromptingForInteger);
            ed.PromptedForInteger += new IcEdInput.PromptIntegerResultEventHandler(editor_PromptedForInteger);

            IcEdInput.PromptIntegerResult pir = ed.GetInteger("\nInteger");

            ed.PromptingForInteger -= new IcEdInput.PromptIntegerOptionsEventHandler(editor_PromptingForInteger);
            ed.PromptedForInteger -= new IcEdInput.PromptIntegerResultEventHandler(editor_PromptedForInteger);
        }

        private static void editor_PromptedForInteger(object sender, IcEdInput.PromptIntegerResultEventArgs e)
        {

        }

        private static void editor_PromptingForInteger(object sender, IcEdInput.PromptIntegerOptionsEventArgs e)
        {

        }


        /// <summary>
        /// Example for the GetKeywords method of the Editor class
        /// </summary>
        [CommandMethod("ExKeywordEvent")]
        public static void ExampleKeywordEvents()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            ed.PromptingForKeyword += new IcEdInput.PromptKeywordOptionsEventHandler(editor_PromptingForKeyword);
            ed.PromptedForKeyword += new IcEdInput.PromptStringResultEventHandler(editor_PromptedForKeyword);

            // These three strings become the keywords that the prompt below accepts as answers.
            string[] keywordsString = new string[] { "AAA", "BBB", "CCC" };
            IcEdInput.PromptResult pr = ed.GetKeywords("\nKeyword", keywordsString);

            ed.PromptingForKeyword -= new IcEdInput.PromptKeywordOptionsEventHandler(editor_PromptingForKeyword);
            ed.PromptedForKeyword -= new IcEdInput.PromptStringResultEventHandler(editor_PromptedForKeyword);

        }

        private static void editor_PromptedForKeyword(object sender, IcEdInput.PromptStringResultEventArgs e)
        {

        }

        private static void editor_PromptingForKeyword(object sender, IcEdInput.PromptKeywordOptionsEventArgs e)
        {

        }


        /// <summary>
        /// Example for the GetNestedEntity method of the Editor class
        /// </summary>
        [CommandMethod("ExNestedEntityEvent")]
        public static void ExampleNestedEntityEvents()
        {

            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // GetNestedEntity lets the pick reach an entity inside a block reference; the handlers
            // see that prompt's options and result.
            ed.PromptingForNestedEntity += new IcEdInput.PromptNestedEntityOptionsEventHandler(editor_PromptingForNestedEntity);
            ed.PromptedForNestedEntity += new IcEdInput.PromptNestedEntityResultEventHandler(editor_PromptedForNestedEntity);

            IcEdInput.PromptNestedEntityResult pneResult = ed.GetNestedEntity("\nNestedEntity");

            ed.PromptingForNestedEntity -= new IcEdInput.PromptNestedEntityOptionsEventHandler(editor_PromptingForNestedEntity);
            ed.PromptedForNestedEntity -= new IcEdInput.PromptNestedEntityResultEventHandler(editor_PromptedForNestedEntity);

        }

        private static void editor_PromptedForNestedEntity(object sender, IcEdInput.PromptNestedEntityResultEventArgs e)
        {

        }

        private static void editor_PromptingForNestedEntity(object sender, IcEdInput.PromptNestedEntityOptionsEventArgs e)
        {

        }


        /// <summary>
        /// Example for the GetPoint method of the Editor class
        /// </summary>
        [CommandMethod("ExPointEvent")]
        public static void ExamplePointEvents()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // The point handlers are attached only around this GetPoint call; other point prompts,
            // such as the ones in ExSnap or ExDragging, run without them.
            ed.PromptingForPoint += new IcEdInput.PromptPointOptionsEventHandler(editor_PromptingForPoint);
            ed.PromptedForPoint += new IcEdInput.PromptPointResultEventHandler(editor_PromptedForPoint);

            IcEdInput.PromptPointResult pprResult = ed.GetPoint("\nPoint");

            ed.PromptingForPoint -= new IcEdInput.PromptPointOptionsEventHandler(editor_PromptingForPoint);
            ed.PromptedForPoint -= new IcEdInput.PromptPointResultEventHandler(editor_PromptedForPoint);

        }

        private static void editor_PromptedForPoint(object sender, IcEdInput.PromptPointResultEventArgs e)
        {

        }

        private static void editor_PromptingForPoint(object sender, IcEdInput.PromptPointOptionsEventArgs e)
        {

        }


        /// <summary>
        /// Example for the GetSelection method of the Editor class
        /// </summary>
        [CommandMethod("ExSelectionEvent")]
        public static void ExampleSelectionEvents()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            ed.PromptingForSelection += new IcEdInput.PromptSelectionOptionsEventHandler(editor_PromptingForSelection);
            ed.PromptedForSelection += new IcEdInput.PromptSelectionResultEventHandler(editor_PromptedForSelection);

            IcEdInput.PromptSelectionResult psResult = ed.GetSelection();
            // A second prompt, built from a fresh default options object; both selection prompts
            // run while the handlers are attached, so each one reaches them.
            IcEdInput.PromptSelectionResult psOptResult = ed.GetSelection(new IcEdInput.PromptSelectionOptions());

            ed.PromptingForSelection -= new IcEdInput.PromptSelectionOptionsEventHandler(editor_PromptingForSelection);
            ed.PromptedForSelection -= new IcEdInput.PromptSelectionResultEventHandler(editor_PromptedForSelection);

        }

        private static void editor_PromptedForSelection(object sender, IcEdInput.PromptSelectionResultEventArgs e)
        {

        }

        private static void editor_PromptingForSelection(object sender, IcEdInput.PromptSelectionOptionsEventArgs e)
        {

        }


        /// <summary>
        /// Example for the GetString method of the Editor class
        /// </summary>
        [CommandMethod("ExStringEvent")]
        public static void ExampleStringEvents()
        {

            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // The string handlers are added before GetString and removed after it, matching the
            // other prompt examples.
            ed.PromptingForString += new IcEdInput.PromptStringOptionsEventHandler(editor_PromptingForString);
            ed.PromptedForString += new IcEdInput.PromptStringResultEventHandler(editor_PromptedForString);

            IcEdInput.PromptResult pr = ed.GetString("\nString");

            ed.PromptingForString -= new IcEdInput.PromptStringOptionsEventHandler(editor_PromptingForString);
            ed.PromptedForString -= new IcEdInput.PromptStringResultEventHandler(editor_PromptedForString);


        }

        private static void editor_PromptedForString(object sender, IcEdInput.PromptStringResultEventArgs e)
        {

        }

        private static void editor_PromptingForString(object sender, IcEdInput.PromptStringOptionsEventArgs e)
        {

        }

        /// <summary>
        /// Example that demonstrate use of PromptOpenFileOptions class
        /// </summary>
        [CommandMethod("ExGetFileNameForOpen")]
        public static void ExampleGetFileNameForOpen()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            IcEdInput.PromptOpenFileOptions op1 = new IcEdInput.PromptOpenFileOptions("Select File");
            op1.DialogCaption = "Dialog Caption";
            op1.DialogName = "Dialog Name";
            // The filter is made of description|pattern pairs joined by bars, giving three
            // choices: DWG, DWF and all files.
            op1.Filter = "Drawing (*.dwg)|*.dwg|Design Web Format (*.dwf)|*.dwf|All files (*.*)|*.*";
            op1.FilterIndex = 2;
            // The backslash is escaped, so the directory path holds a single backslash.
            op1.InitialDirectory = "C:\\Test";
            op1.TransferRemoteFiles = false;

            // Shows the open dialog with these settings; the returned PromptFileNameResult carries
            // the status and the chosen name.
            IcEdInput.PromptFileNameResult result = ed.GetFileNameForOpen(op1);

        }

        /// <summary>
        /// Example that demonstrate use of PromptSaveFileOptions class
        /// </summary>
        [CommandMethod("ExGetFileNameForSave")]
        public static void ExampleGetFileNameForSave()
        {
            IcAppServices.Document doc = IcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            IcEdInput.Editor ed = doc.Editor;

            // Uses the same caption, name, filter, filter index and directory as the open example;
            // the save options set no TransferRemoteFiles.
            IcEdInput.PromptSaveFileOptions op1 = new IcEdInput.PromptSaveFileOptions("Select File");
            op1.DialogCaption = "Dialog Caption";
            op1.DialogName = "Dialog Name";
            op1.Filter = "Drawing (*.dwg)|*.dwg|Design Web Format (*.dwf)|*.dwf|All files (*.*)|*.*";
            op1.FilterIndex = 2;
            op1.InitialDirectory = "C:\\Test";

            IcEdInput.PromptFileNameResult result = ed.GetFileNameForSave(op1);

        }

        /// <summary>
        /// This example demonstrates how to use the SelectAll method to select all
        /// of the INSERT entities with subentities in the current drawing.
        /// </summary>
        [CommandMethod("ExSelWithSubentities", CommandFlags.Redraw)]
        public static void ExampleSelWithSubentities()
        {
            IcEdInput.Editor ed = IcApp.DocumentManager.MdiActiveDocument.Editor;
            // Every entry must match: the type name from DxfCode.Start must be INSERT, and the
            // HasSubentities value must equal 1.
            IcEdInput.SelectionFilter f = new IcEdInput.SelectionFilter(new Teigha.DatabaseServices.TypedValue[]{
                new Teigha.DatabaseServices.TypedValue((int)(DxfCode.Start), "INSERT"),
                new Teigha.DatabaseServices.TypedValue((int)(DxfCode.HasSubentities), 1),
            });

            try {
               // SelectAll searches the whole drawing without asking the user; when nothing
               // matches, the status is not OK and no message is written.
               IcEdInput.PromptSelectionResult psr = ed.SelectAll(f);
                if (psr.Status == IcEdInput.PromptStatus.OK) {
                    ed.WriteMessage("\nSelected {0} obj(s) with subentities.", psr.Value.Count);
                    // Leaves the found objects as the implied selection, so the next command can
                    // act on them without selecting again.
                    ed.SetImpliedSelection(psr.Value);
                }
            } catch (Teigha.Runtime.Exception ex) {
                // Only Teigha runtime exceptions are caught; their message is written as is,
                // without a leading newline.
                ed.WriteMessage(ex.Message);
            }
        }


        /// <summary>
        /// This example demonstrates how to use the SelectAll method to select all
        /// of the closed polylines in the current drawing.
        /// </summary>
        [CommandMethod("ExSelClosed", CommandFlags.Redraw)]
        public static void ExampleSelClosed()
        {
            IcEdInput.Editor ed = IcApp.DocumentManager.MdiActiveDocument.Editor;
            // Both pairs must hold: the type name must be lwpolyline, and its Int16 group value
            // must equal 1.
            IcEdInput.SelectionFilter f = new IcEdInput.SelectionFilter(new Teigha.DatabaseServices.TypedValue[]{
                new Teigha.DatabaseServices.TypedValue((int)(DxfCode.Start), "lwpolyline"),
                new Teigha.DatabaseServices.TypedValue((int)(DxfCode.Int16), 1),
            });

            try {
                IcEdInput.PromptSelectionResult psr = ed.SelectAll(f);
                if (psr.Status == IcEdInput.PromptStatus.OK) {
                    ed.WriteMessage("\nSelected {0} closed polyline(s).", psr.Value.Count);
                    // As in the other SelectAll examples, the matches become the implied selection
                    // for the next command.
                    ed.SetImpliedSelection(psr.Value);
                }
            } catch (Teigha.Runtime.Exception ex) {
                ed.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// This example demonstrates how to use the SelectAll method to select all
        /// of the lines of a certain color in the current drawing.
        /// </summary>
        [CommandMethod("ExSelByColor", CommandFlags.Redraw)]
        public static void ExampleSelByColor()
        {
            IcEdInput.Editor ed = IcApp.DocumentManager.MdiActiveDocument.Editor;
            // One color index feeds both the filter and the message, so changing it here changes
            // both.
            int sColorIndex = 3;
            // Create a TypedValue array to define the filter criteria
            IcEdInput.SelectionFilter f = new IcEdInput.SelectionFilter(new Teigha.DatabaseServices.TypedValue[]{
                new Teigha.DatabaseServices.TypedValue((int)(DxfCode.Start), "*line"),
                new Teigha.DatabaseServices.TypedValue((int)(DxfCode.Color), sColorIndex)
            });

            try {
                // The * wildcard lets the type filter accept every type name ending in LINE, such
                // as LINE and LWPOLYLINE, and only entities whose color value equals sColorIndex
                // are kept.
                IcEdInput.PromptSelectionResult psr = ed.SelectAll(f);
                if (psr.Status == IcEdInput.PromptStatus.OK) {
                    // With sColorIndex 3 and five matches, this prints: Selected 5 line(s) of
                    // color "3".
                    ed.WriteMessage("\nSelected {0} line(s) of color \"{1}\".", psr.Value.Count, sColorIndex);
                    ed.SetImpliedSelection(psr.Value);
                }
            } catch (Teigha.Runtime.Exception ex) {
                ed.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// This example demonstrates how to monitor for the Esc key and write a message.
        /// </summary>
        [CommandMethod("ExStartCatchingEscKey")]
        public static void ExStartCatchingEscKey()
        {
            // Each run adds one more subscription, so running this twice writes the Esc message
            // twice per key press until the stop command has also run twice.
            IcApp.PreTranslateMessage += new IcAppServices.PreTranslateMessageEventHandler(PreTranslateEscKey);
        }

        /// <summary>
        /// This example demonstrates how to stop monitoring for the Esc key.
        /// </summary>
        [CommandMethod("ExStopCatchingEscKey")]
        public static void ExStopCatchingEscKey()
        {
            // Removal matches by method, so this fresh delegate detaches one earlier subscription
            // of PreTranslateEscKey.
            IcApp.PreTranslateMessage -= new IcAppServices.PreTranslateMessageEventHandler(PreTranslateEscKey);
        }

        /// <summary>
        /// Handle PreTranslateMessageEvent to catch Esc key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void PreTranslateEscKey(object sender, IcAppServices.PreTranslateMessageEventArgs e)
        {
            // Only key-down messages for the Escape virtual key pass, so WM_CHAR and key-up
            // messages for that key are ignored; holding the key sends repeated key-downs and so
            // repeated messages.
            if(e.Message.message == WM_KEYDOWN
                && e.Message.wParam.ToInt32() == VK_ESCAPE)
            {
                // The ?. skips writing when no document is active, so the handler does nothing
                // rather than throw when every drawing is closed.
                IcApp.DocumentManager.MdiActiveDocument?.Editor.WriteMessage("\nEsc key pressed.");
            }
        }

        /// <summary>
        /// This example demonstrates how to EMULATE CapsLock mode.
        /// </summary>
        [CommandMethod("ExStartCaps")]
        public static void ExStartCaps()
        {
            // Attached to the application-wide message event, so the conversion applies to typing
            // in every document until ExStopCaps removes it.
            IcApp.PreTranslateMessage += (new IcAppServices.PreTranslateMessageEventHandler(PreTranslateCaps));
        }

        /// <summary>
        /// This example demonstrates how to stop emulating CapsLock mode.
        /// </summary>
        [CommandMethod("ExStopCaps")]
        public static void ExStopCaps()
        {
            // Detaches one subscription of PreTranslateCaps; if the start command ran more than
            // once, the conversion stays active until this has run as often.
            IcApp.PreTranslateMessage -= (new IcAppServices.PreTranslateMessageEventHandler(PreTranslateCaps));
        }

        /// <summary>
        /// Handle PreTranslateMessageEvent to EMULATE CapsLock mode.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void PreTranslateCaps(object sender, IcAppServices.PreTranslateMessageEventArgs e)
        {
            // Only WM_CHAR carries the translated character, so key-down and other messages pass
            // through unchanged.
            if (e.Message.message == WM_CHAR)
            {
                // Restricted to ASCII lowercase letters; digits, symbols, uppercase letters and
                // non-ASCII characters are left alone.
                if (e.Message.wParam.ToInt32() >= 'a' && e.Message.wParam.ToInt32() <= 'z')
                {
                    // MSG is a struct, so e.Message yields a copy; the edited copy must be
                    // assigned back for the change to take effect.
                    System.Windows.Interop.MSG modifiedMsg = e.Message;
                    // ASCII lowercase and uppercase letters are 32 apart: 'a' (97) becomes 'A'
                    // (65), and 'z' (122) becomes 'Z' (90).
                    modifiedMsg.wParam = (IntPtr)(e.Message.wParam.ToInt32() - 32);
                    // Writing back through the event args lets the altered message continue in
                    // place of the original.
                    e.Message = modifiedMsg;
                }
            }
        }

    }
}
