using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace Tests
{
    /// <summary>The Example_Net_API plug-in (005) typed into the host stand-in, as a user runs it.</summary>
    public class ExampleNetApiTests
    {
        /// <summary>
        /// Every test loads the plug-in from the built binaries folder.
        /// </summary>
        static readonly string Plugin = Path.Combine(Run.Bin, "Example_Net_API.dll");

        /// <summary>
        /// When a drawing is given it goes before the plug-in on the command line; a non-zero exit
        /// fails the test before any output is checked.
        /// </summary>
        static string Host(string input, string drawing = null)
        {
            var r = drawing == null ? Run.Exe("CadHost.exe", input, Plugin) : Run.Exe("CadHost.exe", input, drawing, Plugin);
            Assert.Equal(0, r.Code);
            return r.Out;
        }

        /// <summary>A new empty drawing saved to a file of its own.</summary>
        static string NewDrawing()
        {
            // A new GUID in each name keeps tests from writing over each other's drawings.
            string path = Path.Combine(Path.GetTempPath(), "netapi" + Guid.NewGuid().ToString("N") + ".dwg");
            // The database is disposed once saved, so the host gets a finished file to open and
            // write back.
            using (var db = new Database(true, true))
                db.SaveAs(path, DwgVersion.Current);
            return path;
        }

        static T[] Read<T>(string drawing) where T : Entity
        {
            // Entities come back in current-space order, filtered by OfType<T>, so tests can index
            // them in the order the commands created them.
            var db = new Database(false, true);
            db.ReadDwgFile(drawing, FileShare.Read, true, "");
            using (var tr = db.TransactionManager.StartTransaction())
                return ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>()
                    .Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<T>().ToArray();
        }

        [Fact]
        public void ExDrawLineDrawsALineToEachNextPoint()
        {
            string drawing = NewDrawing();

            // The empty line ends ExDrawLine after two segments: (0,0)-(10,0), then (10,0)-(10,5),
            // each starting where the last ended.
            string output = Host("ExDrawLine\n0,0\n10,0\n10,5\n\nExSave\n", drawing);

            Assert.Equal(2, Regex.Matches(output, "Added Line").Count);
            Line[] lines = Read<Line>(drawing);
            Assert.Equal(new[] { new Point3d(0, 0, 0), new Point3d(10, 0, 0) }, lines.Select(line => line.StartPoint));
            Assert.Equal(new[] { new Point3d(10, 0, 0), new Point3d(10, 5, 0) }, lines.Select(line => line.EndPoint));
        }

        [Fact]
        public void ACancelledPointKeepsTheLinesAlreadyDrawn()
        {
            // The first ExDrawLine adds one line before esc; the second is cancelled at its first
            // point and adds none, so one report is expected.
            string output = Host("ExDrawLine\n0,0\n10,0\nesc\nExDrawLine\nesc\n");

            Assert.Equal(1, Regex.Matches(output, "Added Line").Count);
        }

        [Fact]
        public void TheEntityJigsPlaceTheirEntity()
        {
            string drawing = NewDrawing();

            // ExJigPoint takes radius 2 and then centre 5,5. ExJigAngle takes length 10, start
            // 100,0 and angle 90, which ends at (100,10). The first ExJigDistance gives centre 3,3
            // and point 6,7, a 3-4-5 distance of 5; the second, ended by an empty line, is
            // expected to keep radius 4000.
            Host("ExJigPoint\n2\n5,5\nExJigAngle\n10\n100,0\n90\nExJigDistance\n3,3\n6,7\nExJigDistance\n1,1\n\nExDocSave\n", drawing);

            Circle[] circles = Read<Circle>(drawing);
            Assert.Equal(new Point3d(5, 5, 0), circles[0].Center);
            Assert.Equal(2, circles[0].Radius);
            Line line = Read<Line>(drawing).Single();
            // The angled line's end comes from trigonometry, so it is compared within a tolerance
            // instead of exactly.
            Assert.True(line.StartPoint.IsEqualTo(new Point3d(100, 0, 0), new Tolerance(1e-9, 1e-9)), line.StartPoint.ToString());
            Assert.True(line.EndPoint.IsEqualTo(new Point3d(100, 10, 0), new Tolerance(1e-9, 1e-9)), line.EndPoint.ToString());
            Assert.Equal(new Point3d(3, 3, 0), circles[1].Center);
            Assert.Equal(5, circles[1].Radius, 9);
            Assert.Equal(4000, circles[2].Radius);
        }

        [Fact]
        public void ExDrawJigMovesTheSelectionOnlyWhenThePointIsGiven()
        {
            string drawing = NewDrawing();

            // The first ExDrawJig is cancelled after its base point, so nothing moves. The second
            // moves ALL from 1,0 to 6,2, a shift of (5,2): (1,1) becomes (6,3) and (0,0) becomes
            // (5,2).
            string output = Host("CIRCLE\n1,1\n2\nCIRCLE\n0,0\n3\nExDrawJig\nL\n0,0\nesc\nExDrawJig\nALL\n1,0\n6,2\nExSave\n", drawing);

            Assert.DoesNotContain("Exception", output);
            Assert.Equal(new[] { new Point3d(6, 3, 0), new Point3d(5, 2, 0) }, Read<Circle>(drawing).Select(circle => circle.Center));
        }

        [Fact]
        public void LispPoint3dAndLispDottedPairGiveBackWhatTheyBuild()
        {
            // The trailing getvar checks that the host's own LISP functions still answer after the
            // plug-in's.
            string output = Host("(LispPoint3d 7 \"seven\")\n(LispDottedPair)\n(getvar \"TILEMODE\")\n");

            Assert.Contains("(1.0 2.0 3.0)", output);
            Assert.Contains("seven", output);
            Assert.Contains("(\"database\" . \"mydbvalue\")", output);
            Assert.Contains("(\"CAD-Ver\" . \"14.0\")", output);
            Assert.Contains("(\"CAD-Test\" . \"Test\")", output);
            Assert.Matches("TILEMODE\"\\)\\s+1\\s", output); // the host's getvar, read as GetSystemVariable reads it
        }

        [Fact]
        public void TheContextMenuShowsOnCirclesUntilUnregistered()
        {
            // Registering twice and then picking "Test 1-2" should run that item. After one
            // unregister, the menu for the last circle is expected to list nothing.
            string output = Host("CIRCLE\n0,0\n1\nExRegisterContextMenu\nExRegisterContextMenu\nCONTEXTMENU\nL\nTest 1-2\nExUnregisterContextMenu\nCONTEXTMENU\nL\n");

            Assert.Contains("Test 1 submenu > Test 1-1\n  Test 1 submenu > Test 1-2\n  Test 2\n  Test 1 submenu > Test 1-1", output);
            Assert.Contains("\nTest 1-2\n", output);
            // Only output after the unregister is searched, so the earlier menu listing cannot
            // satisfy this check.
            Assert.Contains("Select object: L\n\nContext menu:", output.Substring(output.LastIndexOf("ExUnregisterContextMenu")));
        }

        [Fact]
        public void ExDocTestFindsItsDataOnTheActiveDocument()
        {
            string output = Host("ExDocTest\nExLoopDoc\n");

            Assert.Contains("From MdiActiveDocument:\nTest Data by ITC0", output);
            Assert.Contains("Following Documents are open:\n  *Drawing1.dwg:\nCommand:", output);
        }

        [Fact]
        public void TheWindowKeepsWhatIsTypedAndACancelLeavesIt()
        {
            // A cancel or an empty answer leaves the title as it was, so Plan A is reported twice.
            // The second size command is cancelled after width 400, so 300 by 200 is reported
            // twice.
            string output = Host("ExDocWindowTitle\nPlan A\nExDocWindowTitle\nesc\nExDocWindowTitle\n\nExDocWindowSize\n300\n200\nExDocWindowSize\n400\nesc\nExDocWindowSize\nesc\n");

            Assert.Equal(2, Regex.Matches(output, "window <Plan A>").Count);
            Assert.Equal(2, Regex.Matches(output, "<W=300  H=200>").Count);
        }

        [Fact]
        public void ExDocXrefEventsReportsEachStageOfAnAttachAndADetach()
        {
            string attached = NewDrawing();

            // Detach names the xref by the file name without its extension.
            string output = Host("ExDocXrefEvents\nXREF\nAttach\n" + attached + "\nXREF\nDetach\n" + Path.GetFileNameWithoutExtension(attached) + "\n");

            foreach (string stage in new[] { "Start", "StartItem", "EndItem", "End" })
                Assert.Contains("XrefSubcommandAttachItem: " + stage + " " + attached, output);
            // Detach is expected to report all four stages, just as attach does.
            Assert.Equal(4, Regex.Matches(output, "XrefSubcommandDetachItem: ").Count);
        }

        [Fact]
        public void ExDocComInterfaceDrawsACircleOnTheViewThroughLisp()
        {
            string drawing = NewDrawing();

            Host("ExDocComInterface\nExSave\n", drawing);

            Circle circle = Read<Circle>(drawing).Single();
            Assert.Equal(new Point3d(0, 0, 0), circle.Center);
            Assert.Equal(10, circle.Radius);
        }
    }

    /// <summary>Example_Net_API's save dialogs, answered in the test's process.</summary>
    [Collection("Host in-process")]
    public class ExampleNetApiSaveTests
    {
        [Fact]
        public void ExDocSaveAsWritesADrawingThatReadsBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "netapi" + Guid.NewGuid().ToString("N") + ".dwg");

            // ExLoopDoc runs after the save, so the listed document name shows the path chosen in
            // the dialog.
            string output = Tests.Host.Run("ExDrawLine\n1,2\n3,4\n\nExDocSaveAs\nExLoopDoc\n", form => Save(form, path), Path.Combine(Run.Bin, "Example_Net_API.dll"));

            Assert.Contains("*" + path + ":", output);
            var db = new Database(false, true);
            db.ReadDwgFile(path, FileShare.Read, true, "");
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var line = (Line)((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).Single();
                Assert.Equal(new Point3d(1, 2, 0), line.StartPoint);
                Assert.Equal(new Point3d(3, 4, 0), line.EndPoint);
            }
        }

        /// <summary>Types the file name into the save dialog and presses its Save button.</summary>
        static void Save(Form dialog, string path)
        {
            var controls = Controls(dialog).ToArray();
            // The drop-down-style combo box is taken to be the file-name field.
            controls.OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            // Ampersands are removed because they mark mnemonic keys in button captions.
            controls.OfType<Button>().First(button => button.Text.Replace("&", "") == "Save").PerformClick();
        }

        /// <summary>
        /// Walks the control tree depth-first, yielding each parent before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in Controls(child))
                    yield return inner;
            }
        }
    }
}
