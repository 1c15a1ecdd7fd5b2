/*
 * Runs the AreaX plug-in inside the CadHost executable, optionally with a saved drawing, and
 * checks the exit code and the printed measurements. Each test sends its whole session at once as
 * newline-separated lines, where an empty line is Enter. The entity test first builds a one-circle
 * drawing with the toolkit, saves it to a temporary file, and picks the circle by its handle.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace Tests
{
    /// <summary>AreaX (003) typed into the host stand-in, as a user runs it.</summary>
    public class AreaXTests
    {
        /// <summary>
        /// Returns the host's exit code and printed output; when a drawing is given, its path comes
        /// before the plug-in path in the host's arguments.
        /// </summary>
        static (int Code, string Out) AreaX(string input, string drawing = null)
        {
            string plugin = Path.Combine(Run.Bin, "AreaX_Command.dll");
            return drawing == null ? Run.Exe("CadHost.exe", input, plugin) : Run.Exe("CadHost.exe", input, drawing, plugin);
        }

        [Fact]
        public void MeasuresAnOutlinePickedPointByPoint()
        {
            var r = AreaX("AreaX\n0,0\n10,0\n10,5\n0,5\n\nAreaX\nEntity\n\n\n");

            Assert.Equal(0, r.Code);
            // The outline is a 10 by 5 rectangle: area 10 × 5 = 50 and closed length 2 × (10 + 5)
            // = 30.
            Assert.Contains("Area= 50.0000, Length= 30.0000", r.Out);
            // A second run starts afresh: an Entity pick ended by Enter goes back to the first point.
            Assert.Equal(3, Regex.Matches(r.Out, "Pick first point").Count);
        }

        [Fact]
        public void EntityModeMeasuresACircleOfTheDrawing()
        {
            string path = Path.Combine(Path.GetTempPath(), "areax" + Guid.NewGuid().ToString("N") + ".dwg");
            Handle circle;
            using (var db = new Database(true, true))
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    var entity = new Circle(new Point3d(5, 5, 0), Vector3d.ZAxis, 2);
                    space.AppendEntity(entity);
                    tr.AddNewlyCreatedDBObject(entity, true);
                    circle = entity.Handle;
                    tr.Commit();
                }
                db.SaveAs(path, DwgVersion.Current);
            }

            // The circle is picked by typing its handle at the Entity prompt.
            var r = AreaX("AreaX\nEntity\n" + circle + "\n", path);

            // With radius 2, the area is π × 2² ≈ 12.5664 and the circumference 2π × 2 ≈ 12.5664,
            // the same to four places; a single measurement prints no total.
            Assert.Contains("Area= 12.5664, Length= 12.5664", r.Out);
            Assert.DoesNotContain("Total Area", r.Out);
        }

        [Fact]
        public void SubtractTakesFromWhatAddGathered()
        {
            var r = AreaX("AreaX\nAdd\n0,0\n10,0\n10,5\n0,5\n\nSubtract\n0,0\n2,0\n2,2\n0,2\n\n\n");

            Assert.Contains("Total Area= 50.0000", r.Out);
            Assert.Contains("Area= 4.0000, Length= 8.0000", r.Out);
            // Add gathers the 50 by 30 rectangle, Subtract takes away the 2 by 2 square (area 4,
            // length 8), leaving 50 − 4 = 46 and 30 − 8 = 22. No entity is added to the drawing.
            Assert.Contains("Total Area= 46.0000 \nTotal Length= 22.0000", r.Out);
            Assert.DoesNotContain("Added", r.Out);
        }

        [Fact]
        public void UndoDropsTheLastPoint()
        {
            // Undo removes the stray 20,20, so 0,5 closes the same 10 by 5 rectangle.
            var r = AreaX("AreaX\n0,0\n10,0\n10,5\n20,20\nUndo\n0,5\n\n");

            Assert.Contains("Area= 50.0000, Length= 30.0000", r.Out);
        }

        [Fact]
        public void AnEmptyPickOrACancelMeasuresNothing()
        {
            // The first run gets Enter at its first pick; the second is cancelled after three
            // points, before the outline closes.
            var r = AreaX("AreaX\n\nAreaX\n0,0\n10,0\n10,5\nesc\n");

            Assert.Equal(0, r.Code);
            Assert.DoesNotContain("Area=", r.Out);
            Assert.DoesNotContain("Exception", r.Out);
        }
    }
}
