/*
 * Builds a saved drawing and an edited copy of it, runs the comparer plug-in's Compare command
 * through Host.Run on them, and checks what the host's working drawing holds while the settings
 * dialog is open and after it closes. Each test's callback answers the modal dialog with Retry
 * then OK, with Cancel, or by closing it. The handles recorded when the drawings are made identify
 * the same entities in both files and in the working drawing, so each mark is checked per entity.
 * The paper-space test runs the host as a child process instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace Tests
{
    /// <summary>Compare (011) typed into the host stand-in, its settings dialog answered by the test.</summary>
    [Collection("Host in-process")]
    public class DwgComparerTests
    {
        static readonly string Plugin = Path.Combine(Run.Bin, "DwgComparer.dll");

        /// <summary>
        /// A drawing of three lines and a circle is saved; then its first line is moved, the second
        /// erased and a circle added, and that is saved as the active drawing to compare.
        /// </summary>
        static (string Saved, string Changed, Handle[] Handles) Drawings()
        {
            // A fresh GUID keeps each test's files apart, and ChangeExtension turns compareXXX.dwg
            // into compareXXX.changed.dwg beside it.
            string saved = Path.Combine(Path.GetTempPath(), "compare" + Guid.NewGuid().ToString("N") + ".dwg");
            string changed = Path.ChangeExtension(saved, ".changed.dwg");
            var handles = new List<Handle>();
            // Handles are read only after AppendEntity, because an entity gets its handle when it
            // is added. handles[0..3] are the lines at y 0, 5 and 9, then the circle.
            using (var db = new Database(true, true))
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    foreach (var entity in new Entity[] { Line(0, 0, 10, 0), Line(0, 5, 10, 5), Line(0, 9, 10, 9), new Circle(new Point3d(5, 2, 0), Vector3d.ZAxis, 1) })
                    {
                        space.AppendEntity(entity);
                        tr.AddNewlyCreatedDBObject(entity, true);
                        handles.Add(entity.Handle);
                    }
                    tr.Commit();
                }
                db.SaveAs(saved, DwgVersion.Current);
            }
            // The changed drawing is the saved file read back and edited, so it keeps the saved
            // handles. handles[0] moves from y 0 to y 1, handles[1] (y 5) is erased, and the new
            // circle becomes handles[4].
            using (var db = new Database(false, true))
            {
                db.ReadDwgFile(saved, FileOpenMode.OpenForReadAndAllShare, true, "");
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var moved = (Line)tr.GetObject(db.GetObjectId(false, handles[0], 0), OpenMode.ForWrite);
                    moved.StartPoint = new Point3d(0, 1, 0);
                    moved.EndPoint = new Point3d(10, 1, 0);
                    tr.GetObject(db.GetObjectId(false, handles[1], 0), OpenMode.ForWrite).Erase();
                    var added = new Circle(new Point3d(20, 2, 0), Vector3d.ZAxis, 3);
                    ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(added);
                    tr.AddNewlyCreatedDBObject(added, true);
                    handles.Add(added.Handle);
                    tr.Commit();
                }
                db.SaveAs(changed, DwgVersion.Current);
            }
            return (saved, changed, handles.ToArray());
        }

        static Line Line(double x1, double y1, double x2, double y2)
        {
            return new Line(new Point3d(x1, y1, 0), new Point3d(x2, y2, 0));
        }

        /// <summary>An entity as the active drawing holds it at one moment: its handle, layer, fade, visibility and (for a line) height.</summary>
        class Shown
        {
            public Handle Handle;
            public string Layer;
            public byte Alpha;
            public bool Visible;
            public double Y;
        }

        /// <summary>What the active drawing's model space holds now.</summary>
        static Shown[] ModelSpace()
        {
            // This reads whichever drawing is working when it is called. Inside a dialog callback
            // it shows the marks in place; afterwards it shows the result of the answer.
            Database db = HostApplicationServices.WorkingDatabase;
            var space = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).Open(OpenMode.ForRead);
            // Y is NaN for anything that is not a line, and NaN equals no number, so LineAt can
            // never pick a circle.
            return space.Cast<ObjectId>().Select(id => (Entity)id.Open(OpenMode.ForRead))
                .Select(e => new Shown { Handle = e.Handle, Layer = e.Layer, Alpha = e.Transparency.Alpha, Visible = e.Visible, Y = e is Line line ? line.StartPoint.Y : Double.NaN }).ToArray();
        }

        static Shown Find(Shown[] entities, Handle handle)
        {
            // Single throws when no entity, or more than one, has the handle, so a missing or
            // duplicated entity fails the test.
            return entities.Single(e => e.Handle == handle);
        }

        static Shown LineAt(Shown[] entities, double y)
        {
            // Start height tells the compared drawing's copy of the moved line (y 0) apart from
            // the current line (y 1).
            return entities.Single(e => e.Y == y);
        }

        [Fact]
        public void CompareMarksEachDifferenceOnItsLayerAndOkKeepsTheErasedOnes()
        {
            var d = Drawings();
            var shown = new List<Shown[]>();
            // Set inside the callback, this records whether the working drawing was disposed at
            // any moment while a dialog was up.
            bool activeDrawingDisposed = false;

            // After the file path, the two typed corners come back in the output as the zoom
            // window (0,0,0) to (30,10,0).
            string output = Host.Run("Compare\n" + d.Saved + "\n0,0\n30,10\n", form =>
            {
                activeDrawingDisposed |= HostApplicationServices.WorkingDatabase.IsDisposed;
                shown.Add(ModelSpace());
                // The first showing gets Retry and the second gets OK, so exactly two snapshots
                // show that Retry brings the dialog back with the same marks.
                form.DialogResult = shown.Count == 1 ? DialogResult.Retry : DialogResult.OK;
            }, d.Changed, Plugin);

            Assert.Equal(2, shown.Count);
            Assert.False(activeDrawingDisposed);
            Assert.Contains("Zoom window (0,0,0) to (30,10,0)", output);
            var marked = shown[0];
            // The current moved line goes on ModifiedObjectsCurrentDwg and its compared copy at y
            // 0 on ModifiedObjects. The erased line comes back at y 5 on ErasedObjects and the new
            // circle goes on NewObjects. The unchanged line and circle stay on layer 0, with the
            // unchanged line faded.
            Assert.Equal("ModifiedObjectsCurrentDwg", Find(marked, d.Handles[0]).Layer);
            Assert.Equal("ModifiedObjects", LineAt(marked, 0).Layer);
            Assert.Equal("ErasedObjects", LineAt(marked, 5).Layer);
            Assert.Equal("NewObjects", Find(marked, d.Handles[4]).Layer);
            Assert.Equal("0", Find(marked, d.Handles[2]).Layer);
            Assert.Equal("0", Find(marked, d.Handles[3]).Layer);
            Assert.Equal(38, Find(marked, d.Handles[2]).Alpha);
            Assert.Equal(marked.Select(e => e.Layer), shown[1].Select(e => e.Layer));

            // OK with the settings as shown: the erased line comes back, the compared drawing's
            // version of the moved line goes, and everything is on its own layer again.
            var after = ModelSpace();
            // The five entities are the lines at y 1, 5 and 9, the unchanged circle and the new
            // circle; the y 0 copy is gone.
            Assert.Equal(5, after.Length);
            Assert.All(after, e => Assert.Equal("0", e.Layer));
            Assert.Equal(d.Handles[0], LineAt(after, 1).Handle);
            Assert.Equal(0, Find(after, d.Handles[2]).Alpha);
            Assert.Single(output.Split('\n'), l => l.StartsWith("Added Line"));
        }

        [Fact]
        public void CancelRestoresTheDrawing()
        {
            var d = Drawings();
            Shown[] hidden = null;

            string output = Host.Run("Compare\n" + d.Saved + "\n", form =>
            {
                // Unticking the Unchanged box while the dialog is open hides the unchanged
                // entities at once, as the snapshot of handles[2] shows.
                form.Controls.OfType<CheckBox>().Single(c => c.Text.StartsWith("Unchanged")).Checked = false;
                hidden = ModelSpace();
                form.DialogResult = DialogResult.Cancel;
            }, d.Changed, Plugin);

            Assert.False(Find(hidden, d.Handles[2]).Visible);
            var after = ModelSpace();
            // After Cancel, model space holds exactly the changed drawing's four entities, in
            // order; the erased handles[1] is not brought back.
            Assert.Equal(new[] { d.Handles[0], d.Handles[2], d.Handles[3], d.Handles[4] }, after.Select(e => e.Handle));
            Assert.All(after, e => Assert.Equal("0", e.Layer));
            Assert.All(after, e => Assert.True(e.Visible));
            Assert.All(after, e => Assert.Equal(0, e.Alpha));
            Assert.DoesNotContain("Added Line", output);
            Assert.DoesNotContain("Added Circle", output);
        }

        [Fact]
        public void SaysWhenThereIsNothingToCompare()
        {
            var d = Drawings();
            // A block reference and a table, the same in both drawings, are equal too.
            using (var db = new Database(false, true))
            {
                db.ReadDwgFile(d.Changed, FileOpenMode.OpenForReadAndAllShare, true, "");
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var block = new BlockTableRecord { Name = "B" };
                    ((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite)).Add(block);
                    tr.AddNewlyCreatedDBObject(block, true);
                    var table = new Table();
                    table.SetSize(2, 3);
                    // These go into the changed drawing, which is saved over itself and then
                    // copied, so both sides of the last compare hold them.
                    foreach (var entity in new Entity[] { new BlockReference(new Point3d(40, 0, 0), block.ObjectId), table })
                    {
                        ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(entity);
                        tr.AddNewlyCreatedDBObject(entity, true);
                    }
                    tr.Commit();
                }
                db.SaveAs(d.Changed, DwgVersion.Current);
            }
            string copy = Path.ChangeExtension(d.Changed, ".copy.dwg");
            File.Copy(d.Changed, copy);

            // One run holds three commands: the active file against itself, a path that does not
            // exist, then the byte copy. Closing any form that shows keeps the run from waiting on
            // a dialog.
            string output = Host.Run("Compare\n" + d.Changed + "\nCompare\n" + copy + ".missing\nCompare\n" + copy + "\n", form => form.Close(), d.Changed, Plugin);

            Assert.Contains("Two files is the same.", output);
            Assert.Contains("File not found!", output);
            Assert.Contains("Two files is equal.", output);
            Assert.DoesNotContain("Added", output);
            Assert.DoesNotContain("Exception", output);
            // The equal entities' fading is rolled back with the transaction that is never committed.
            Assert.All(ModelSpace(), e => Assert.Equal(0, e.Alpha));
        }

        [Fact]
        public void RefusesADrawingInPaperSpace()
        {
            string path = Path.Combine(Path.GetTempPath(), "compare" + Guid.NewGuid().ToString("N") + ".dwg");
            using (var db = new Database(true, true))
            {
                // TileMode false makes a paper space layout the active space when the file is
                // opened.
                db.TileMode = false;
                db.SaveAs(path, DwgVersion.Current);
            }

            // The check runs with only the command typed. The refusal must appear with no file
            // prompt, so the space check comes before any drawing is asked for.
            var r = Run.Exe("CadHost.exe", "Compare\n", path, Plugin);

            Assert.Contains("This command works in ModelSpace only.", r.Out);
            Assert.DoesNotContain("Select a drawing", r.Out);
        }
    }
}
