/*
 * Drives the Balloons_BOM plug-in through the host running in this process. Typed lines are fed to
 * it, each dialog it opens is answered by a delegate, and the entities the run leaves in the
 * host's working drawing are read afterwards. Helpers build input drawings with the toolkit and
 * save them to temporary files. Others save the host's drawing after one run so the next run can
 * open it, and read back balloon tags, extended data and table cells. All tests share the host's
 * working drawing, which is why the class sits in an xUnit collection, whose tests run one at a
 * time.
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
    /// <summary>
    /// The Balloons_BOM plug-in (006) typed into the host stand-in, run in this process: the balloon
    /// dialogs are answered here, and what the commands make is read from the host's drawing after the run
    /// (the console host prints only the type and handle of each object added).
    /// </summary>
    [Collection("Host in-process")]
    public class BalloonsTests
    {
        static readonly string Plugin = Path.Combine(Tests.Run.Bin, "Balloons_BOM.dll");

        /// <summary>The host's drawing, as the last run left it.</summary>
        static Database Db => HostApplicationServices.WorkingDatabase;

        /// <summary>
        /// Opens each object of the current space for read and keeps those of type T, in the order
        /// the space lists them; asserts that index the result (aligned[0], marks[0]) depend on
        /// that order.
        /// </summary>
        static IEnumerable<T> All<T>() where T : DBObject =>
            ((BlockTableRecord)Db.CurrentSpaceId.Open(OpenMode.ForRead)).Cast<ObjectId>().Select(id => id.Open(OpenMode.ForRead)).OfType<T>();

        /// <summary>
        /// With no answer given, any dialog that opens throws, so a test expecting none fails. A
        /// drawing, when given, comes before the plug-in in the host's arguments.
        /// </summary>
        static string Run(string input, Action<Form> answer = null, string drawing = null) =>
            Host.Run(input, answer ?? (form => throw new InvalidOperationException("no dialog expected: " + form.Text)),
                drawing == null ? new[] { Plugin } : new[] { drawing, Plugin });

        /// <summary>
        /// A fresh GUID in each name keeps the files of different runs and tests apart.
        /// </summary>
        static string Temp(string name) => Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N") + ".dwg");

        /// <summary>A drawing of the entities made by the function, saved to a file.</summary>
        static string Drawing(params Func<Entity>[] entities)
        {
            // Each entity function is called only when its entity is appended, inside the
            // transaction; the database is saved and disposed before the path is returned.
            string path = Temp("drawing");
            using (var db = new Database(true, true))
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    foreach (var entity in entities)
                        space.AppendEntity(entity());
                    tr.Commit();
                }
                db.SaveAs(path, DwgVersion.Current);
            }
            return path;
        }

        static string SaveHostDrawing()
        {
            // Saving the working drawing lets a later run take it as its input drawing, so
            // scenarios can be built one run at a time.
            string path = Temp("host");
            Db.SaveAs(path, DwgVersion.Current);
            return path;
        }

        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Answers the part dialog: each dialog in turn gets the next part (a null item number keeps the one offered), then OK.</summary>
        static Action<Form> Parts(List<string> offered, params (string Item, decimal Qty, string Description, string Material)[] parts)
        {
            // The counter is shared by every call of the returned delegate, so the n-th dialog
            // gets parts[n]; one dialog more than there are parts throws IndexOutOfRangeException.
            int next = 0;
            return form =>
            {
                var part = parts[next++];
                // The item number the dialog offers is recorded before it is overwritten, so a
                // test can check the numbering the command proposes.
                offered?.Add(Find<ComboBox>(form, "itemNumberBox").Text);
                if (part.Item != null)
                    Find<ComboBox>(form, "itemNumberBox").Text = part.Item;
                Find<NumericUpDown>(form, "quantityBox").Value = part.Qty;
                Find<TextBox>(form, "descriptionBox").Text = part.Description;
                Find<TextBox>(form, "materialBox").Text = part.Material;
                Find<Button>(form, "okBt").PerformClick();
            };
        }

        /// <summary>
        /// The values of the BalloonApp extended data, starting with the application name, e.g.
        /// BalloonApp, item, quantity, description, material, handle for a balloon.
        /// </summary>
        static object[] XData(Entity entity) => entity.GetXDataForApplication("BalloonApp").AsArray().Select(v => v.Value).ToArray();

        /// <summary>
        /// The text shown by the balloon is the value of its one attribute definition in the
        /// balloon's content block; Single throws when the block has none or more than one.
        /// </summary>
        static string Tag(MLeader balloon)
        {
            var block = (BlockTableRecord)balloon.BlockContentId.Open(OpenMode.ForRead);
            ObjectId definition = block.Cast<ObjectId>().Single(id => id.Open(OpenMode.ForRead) is AttributeDefinition);
            return balloon.GetBlockAttribute(definition).TextString;
        }

        /// <summary>
        /// Rows by columns of cell text; row 0 is the header row.
        /// </summary>
        static string[][] Cells(Table table) =>
            Enumerable.Range(0, table.Rows.Count).Select(r => Enumerable.Range(0, table.Columns.Count).Select(c => table.Cells[r, c].TextString).ToArray()).ToArray();

        /// <summary>
        /// Throws unless exactly one balloon shows this item number.
        /// </summary>
        static MLeader Balloon(string item) => All<MLeader>().Single(ml => Tag(ml) == item);

        /// <summary>Three balloons placed with the Balloon command (items 2, 1 and 10), saved.</summary>
        static string ThreeBalloons()
        {
            // The three dialogs are answered in order, giving items 2, 1 and 10 to the balloons at
            // 0,0, 5,0 and 9,0.
            Run("Balloon\n0,0\n1,1\nBalloon\n5,0\n6,1\nBalloon\n9,0\n10,1\n",
                Parts(null, ("2", 2, "Bolt", "Steel"), ("1", 1, "Plate", "Alu"), ("10", 4, "Nut", "Brass")));
            return SaveHostDrawing();
        }

        /// <summary>The three balloons with their parts table (made by AddTable at 20,0), saved.</summary>
        static string BalloonsWithTable()
        {
            // The run opens the saved three-balloon drawing, selects everything and places the
            // table at 20,0.
            Run("AddTable\nALL\n20,0\n", drawing: ThreeBalloons());
            return SaveHostDrawing();
        }

        /// <summary>The balloons of a drawing file by their item numbers.</summary>
        static Dictionary<string, Handle> Balloons(string drawing)
        {
            // A separate database reads the file, so the host's working drawing is left as the
            // last run left it.
            using (var db = new Database(false, true))
            {
                db.ReadDwgFile(drawing, FileShare.Read, true, "");
                // Keyed by the item number in the extended data (index 1); two balloons with one
                // item number would make ToDictionary throw.
                return ((BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForRead)).Cast<ObjectId>().Select(id => id.Open(OpenMode.ForRead))
                    .OfType<MLeader>().ToDictionary(ml => (string)XData(ml)[1], ml => ml.Handle);
            }
        }

        /// <summary>Typed input, each line given by a step that may first act (on the host's thread, while the host waits for it).</summary>
        sealed class Typing : TextReader
        {
            /// <summary>
            /// Each step is invoked only when the host reads its line, so what it does happens at
            /// that point of the session.
            /// </summary>
            readonly Queue<Func<string>> steps;

            public Typing(params Func<string>[] steps)
            {
                this.steps = new Queue<Func<string>>(steps);
            }

            /// <summary>
            /// Once the steps run out, ReadLine returns null, the end of the input.
            /// </summary>
            public override string ReadLine() => steps.Count == 0 ? null : steps.Dequeue()();
        }

        /// <summary>The palette's window (on the host's thread).</summary>
        static Form Palette => Application.OpenForms.OfType<Form>().SingleOrDefault(form => form.Text == "EtoolBox Palette");

        /// <summary>
        /// Finds the loaded CadHost assembly by name and calls its static
        /// Application.GetSystemVariable by reflection; First throws if that assembly is not
        /// loaded.
        /// </summary>
        static object SystemVariable(string name) => AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "CadHost")
            .GetType("IntelliCAD.ApplicationServices.Core.Application").GetMethod("GetSystemVariable").Invoke(null, new object[] { name });

        [Fact]
        public void EtoolBoxTogglesThePaletteWhoseButtonsRunTheirCommands()
        {
            string drawing = Drawing(() => new Line(new Point3d(0, 0, 0), new Point3d(90, 0, 0)));
            // One entry per look: whether the palette window is shown, and eToolBoxState, read
            // just before the wrapped step gives its line.
            var seen = new List<(bool Shown, short State)>();
            Func<string> look(Func<string> line) => () =>
            {
                seen.Add((Palette?.Visible == true, (short)SystemVariable("eToolBoxState")));
                return line();
            };

            // Session: EtoolBox twice (looks 0 and 1 follow each toggle), then EtoolBox again only
            // if the palette is hidden, so it ends up shown. Then the button click answered by L
            // and 3. Then look 2 before closing the window, and look 3 after it.
            string output = Host.Run(new Typing(
                () => "EtoolBox",
                look(() => "EtoolBox"),
                look(() => Palette?.Visible == true ? "" : "EtoolBox"),
                () =>
                {
                    // Clicked while the host waits at Command:, the button's command runs there; the line typed answers its first prompt.
                    ((Button)Palette.Controls.Find("DivideCurveBt", true).Single()).PerformClick();
                    // The empty answer dialog is used because this session opens no dialog.
                    return "L";
                },
                () => "3",
                look(() =>
                {
                    // seen[2] was recorded just before this, with the palette still up after
                    // DivideCurve ran from its button.
                    Palette.Close();
                    return "";
                }),
                look(() => "")), form => { }, drawing, Plugin);

            // The two toggles must differ, and in both looks the state variable is 1 exactly when
            // the window is shown.
            Assert.NotEqual(seen[0].Shown, seen[1].Shown);
            Assert.All(seen.Take(2), s => Assert.Equal(s.Shown ? 1 : 0, s.State));
            Assert.Equal((true, (short)1), seen[2]);
            Assert.Contains("Command: DivideCurve", output);
            // The 90-long line divided into 3 gives points at 30 and 60, so the button ran
            // DivideCurve in full.
            Assert.Equal(new[] { new Point3d(30, 0, 0), new Point3d(60, 0, 0) }, All<DBPoint>().Select(p => p.Position));
            // After the window is closed, the palette is hidden and the state variable is back to
            // 0.
            Assert.Equal((false, (short)0), seen[3]);
        }

        [Fact]
        public void BalloonPlacesANumberedBalloonWithItsPartData()
        {
            var offered = new List<string>();
            string output = Run("Balloon\n0,0\n2,1\nBalloon\n5,0\n6,1\n",
                Parts(offered, (null, 4, "Bolt", "Steel"), (null, 1, "Washer", "Steel")));

            // With no item number typed, the dialogs offer 1 and then 2, the next numbers in turn.
            Assert.Equal(new[] { "1", "2" }, offered);
            Assert.Contains("Added MLeader", output);
            MLeader balloon = Balloon("1");
            Assert.True(balloon.Visible);
            Assert.Equal(new Point3d(0, 0, 0), balloon.GetFirstVertex(0));
            Assert.Equal(new Point3d(2, 1, 0), balloon.GetLastVertex(0));
            Assert.Equal(new Point3d(2, 1, 0), balloon.BlockPosition);
            // The quantity 4 comes back as the double 4.0, and the last value is the balloon's own
            // handle.
            Assert.Equal(new object[] { "BalloonApp", "1", 4.0, "Bolt", "Steel", balloon.Handle.Value }, XData(balloon));
            var block = (BlockTableRecord)balloon.BlockContentId.Open(OpenMode.ForRead);
            Assert.Equal("_TagCircle", block.Name);
            Assert.Equal(0.125, block.Cast<ObjectId>().Select(id => id.Open(OpenMode.ForRead)).OfType<Circle>().Single().Radius);
            Assert.Equal("TAGNUMBER", block.Cast<ObjectId>().Select(id => id.Open(OpenMode.ForRead)).OfType<AttributeDefinition>().Single().Tag);
            Assert.Equal("Washer", XData(Balloon("2"))[3]);
            // Both balloons share one _TagCircle content block rather than each getting its own.
            Assert.Equal(balloon.BlockContentId, Balloon("2").BlockContentId);
        }

        [Fact]
        public void ACancelledPickDragOrDialogLeavesNothing()
        {
            // Balloon is cancelled at its first pick, then at its second pick, then by the dialog,
            // which the answer cancels. ModBalloon and AddTable are cancelled at their prompts.
            string output = Run("Balloon\nesc\nBalloon\n0,0\nesc\nBalloon\n0,0\n1,1\nModBalloon\nesc\nAddTable\nesc\n", form => form.DialogResult = DialogResult.Cancel);

            Assert.DoesNotContain("Added", output);
            Assert.DoesNotContain("Exception", output);
            Assert.Empty(All<Entity>());
            // Not even the _TagCircle block definition is left behind by the cancelled runs.
            Assert.False(((BlockTable)Db.BlockTableId.Open(OpenMode.ForRead)).Has("_TagCircle"));
        }

        [Fact]
        public void AddTableListsTheSelectedBalloonsAndLinksItToThem()
        {
            string drawing = ThreeBalloons();

            string output = Run("AddTable\nALL\n20,0\n", drawing: drawing);

            Assert.Contains("Added Table", output);
            Table table = All<Table>().Single();
            Assert.Equal(new Point3d(20, 0, 0), table.Position);
            // Rows are ordered by item number as text, so 10 comes between 1 and 2.
            Assert.Equal(new[]
            {
                new[] { "ITEM NUMBER", "QUANTITY", "DESCRIPTION", "MATERIAL", "Notes" },
                new[] { "1", "1", "Plate", "Alu", "" },
                new[] { "10", "4", "Nut", "Brass", "" },
                new[] { "2", "2", "Bolt", "Steel", "" },
            }, Cells(table));
            // The table's extended data lists, after the application name, the handles of the
            // balloons in row order: items 1, 10 and 2.
            Assert.Equal(new object[] { "BalloonApp" }.Concat(new[] { "1", "10", "2" }.Select(item => (object)Balloon(item).Handle.Value)), XData(table));
            // The BalloonDic dictionary in the named objects dictionary holds one Xrecord per
            // balloon, keyed by the balloon's handle text, whose single value is the table's
            // handle text.
            var links = (DBDictionary)((DBDictionary)Db.NamedObjectsDictionaryId.Open(OpenMode.ForRead)).GetAt("BalloonDic").Open(OpenMode.ForRead);
            foreach (MLeader balloon in All<MLeader>())
                Assert.Equal(table.Handle.ToString(), ((Xrecord)links.GetAt(balloon.Handle.ToString()).Open(OpenMode.ForRead)).Data.AsArray().Single().Value);
        }

        [Fact]
        public void ModBalloonEditsTheBalloonAndItsTableRow()
        {
            string drawing = BalloonsWithTable();
            Handle edited = Balloons(drawing)["2"];

            // The edited balloon is picked by typing its handle; the dialog changes its item
            // number from 2 to 3.
            Run("ModBalloon\n" + edited + "\n", Parts(null, ("3", 5, "Screw", "Steel")), drawing);

            MLeader balloon = Balloon("3");
            Assert.Equal(edited, balloon.Handle);
            Assert.Equal(new object[] { "BalloonApp", "3", 5.0, "Screw", "Steel", edited.Value }, XData(balloon));
            Table table = All<Table>().Single();
            // Item 3 still sorts after 1 and 10 as text, so the edited row stays last, as row 3.
            Assert.Equal(new[] { "1", "10", "3" }, Cells(table).Skip(1).Select(row => row[0]));
            Assert.Equal(new[] { "3", "5", "Screw", "Steel", "" }, Cells(table)[3]);
            // Index 3 of the table's extended data, after the name, is the third row's balloon:
            // the edited one, keeping its handle.
            Assert.Equal(edited.Value, XData(table)[3]);
        }

        [Fact]
        public void ResetBalloonsRenumbersAllAndReplacesTheTable()
        {
            string drawing = BalloonsWithTable();

            // Selects every balloon, places the new table at 40,0 and answers Yes to the question
            // that follows.
            Run("ResetBalloons\nALL\n40,0\nYes\n", drawing: drawing);

            MLeader[] balloons = All<MLeader>().OrderBy(ml => ml.Handle.Value).ToArray();
            // Taken in handle order, the balloons made for items 2, 1 and 10 (Bolt, Plate, Nut)
            // become 1, 2 and 3 with their part data kept.
            Assert.Equal(new[] { "1", "2", "3" }, balloons.Select(Tag));
            Assert.Equal(new[] { "1", "2", "3" }, balloons.Select(ml => (string)XData(ml)[1]));
            Assert.Equal(new[] { "Bolt", "Plate", "Nut" }, balloons.Select(ml => (string)XData(ml)[3]));
            Table table = All<Table>().Single();
            // Only one table remains, the one placed at 40,0.
            Assert.Equal(new Point3d(40, 0, 0), table.Position);
            Assert.Equal(new[] { "1", "2", "3" }, Cells(table).Skip(1).Select(row => row[0]));
            Assert.Equal(new[] { "Bolt", "Plate", "Nut" }, Cells(table).Skip(1).Select(row => row[2]));
        }

        [Fact]
        public void ResetBalloonsNumbersThePickedBalloonsInPickOrderAndKeepsOldTablesOnNo()
        {
            string drawing = BalloonsWithTable();
            Dictionary<string, Handle> balloons = Balloons(drawing);

            // Picks item 10, then item 1, by handle, and answers No, so the old table stays.
            Run("ResetBalloons\n" + balloons["10"] + " " + balloons["1"] + "\n40,0\nNo\n", drawing: drawing);

            // The picked balloons are numbered 1 and 2 in pick order, and the unpicked balloon 2
            // keeps its number, so two balloons read 2.
            Assert.Equal(new[] { "1", "2", "2" }, new[] { "10", "1", "2" }.Select(item => Tag(All<MLeader>().Single(ml => ml.Handle == balloons[item]))));
            Assert.Equal(2, All<Table>().Count());
            // The new table at 40,0 lists only the two picked balloons.
            Assert.Equal(new[] { "1", "2" }, Cells(All<Table>().Single(t => t.Position.IsEqualTo(new Point3d(40, 0, 0), Tolerance.Global))).Skip(1).Select(row => row[0]));
        }

        [Fact]
        public void SmartDimMeasuresLinesArcsCirclesAndPolylineSegments()
        {
            string drawing = Drawing(
                () => new Line(new Point3d(0, 0, 0), new Point3d(30, 40, 0)),
                () => new Circle(new Point3d(60, 0, 0), Vector3d.ZAxis, 5),
                () => new Arc(new Point3d(0, 0, 0), Vector3d.ZAxis, 10, 0, Math.PI / 2),
                () =>
                {
                    var pline = new Polyline();
                    pline.AddVertexAt(0, new Point2d(100, 0), 0, 0, 0);
                    pline.AddVertexAt(1, new Point2d(110, 0), 1, 0, 0);
                    pline.AddVertexAt(2, new Point2d(120, 0), 0, 0, 0);
                    return pline;
                });

            // Line picked at 1,1: an aligned dimension at 45,20, then linear ones at 10,50 and
            // 50,20. Circle at 65,0: a diameter, then a radius at 57,4. Arc at 10,0: an arc-length
            // dimension, then a radius. Polyline: straight segment aligned, bulged segment by
            // length.
            Run("SmartDim\n1,1\n\n45,20\n1,1\nLinear\n10,50\n1,1\nLinear\n50,20\n" +
                "65,0\nDiameter\n60,8\n65,0\nRadius\n57,4\n" +
                "10,0\n\n12,12\n10,0\nRadius\n12,12\n" +
                "104,0\nAligned\n105,5\n115,-4\nLength\n115,9\nesc\n", drawing: drawing);

            var aligned = All<AlignedDimension>().ToArray();
            // The line from 0,0 to 30,40 is 50 long (3-4-5 times 10); the polyline's straight
            // segment from 100 to 110 is 10.
            Assert.Equal(new[] { 50.0, 10.0 }, aligned.Select(d => Math.Round(d.Measurement, 9)));
            Assert.Equal(new Point3d(45, 20, 0), aligned[0].DimLinePoint);
            var rotated = All<RotatedDimension>().ToArray();
            // Placed above the line, the linear dimension measures the horizontal span 30; placed
            // to its right, the vertical span 40.
            Assert.Equal(new[] { 30.0, 40.0 }, rotated.Select(d => Math.Round(d.Measurement, 9)));
            DiametricDimension diameter = All<DiametricDimension>().Single();
            Assert.Equal(10, diameter.Measurement, 9);
            Assert.True(diameter.ChordPoint.IsEqualTo(new Point3d(60, 5, 0), Tolerance.Global));
            var radial = All<RadialDimension>().ToArray();
            Assert.Equal(new[] { 5.0, 10.0 }, radial.Select(d => Math.Round(d.Measurement, 9)));
            // 57,4 lies on the circle: 3 left and 4 up from the centre 60,0, at distance 5.
            Assert.True(radial[0].ChordPoint.IsEqualTo(new Point3d(60 - 3, 4, 0), Tolerance.Global));
            Assert.Equal(2, All<ArcDimension>().Count());
            // The quarter arc of radius 10 is 10 × π/2 = 5π long, and the bulge-1 segment from 110
            // to 120 is a half circle of radius 5, 5π too.
            Assert.All(All<ArcDimension>(), d => Assert.Equal(5 * Math.PI, d.Measurement, 9));
        }

        [Fact]
        public void DivideCurvePlacesPointsAtEqualSteps()
        {
            string drawing = Drawing(() => new Line(new Point3d(0, 0, 0), new Point3d(90, 0, 0)));

            // Dividing the 90-long line into 3 puts points at 30 and 60 only, not at its ends.
            string output = Run("DivideCurve\nL\n3\n", drawing: drawing);

            Assert.Equal(new[] { new Point3d(30, 0, 0), new Point3d(60, 0, 0) }, All<DBPoint>().Select(p => p.Position));
            Assert.Contains("Added DBPoint", output);
        }

        [Fact]
        public void DivideCurveInsertsABlockReadFromADrawingFileTurnedAlongTheCurve()
        {
            string drawing = Drawing(() => new Circle(new Point3d(0, 0, 0), Vector3d.ZAxis, 10));
            string block = Path.Combine(Path.GetDirectoryName(drawing), "mark" + Guid.NewGuid().ToString("N"));
            // The block drawing is copied beside the input drawing and named by its file name
            // alone, which the command is then given.
            File.Copy(Drawing(() => new Line(new Point3d(0, 0, 0), new Point3d(1, 0, 0))), block + ".dwg");

            string output = Run("DivideCurve\n10,0\nBlock\n" + Path.GetFileName(block) + "\n4\nDivideCurve\n10,0\nBlock\nnone\n", drawing: drawing);

            BlockReference[] marks = All<BlockReference>().ToArray();
            // Four divisions of the circle give three marks, at a quarter, a half and three
            // quarters of the way round from 10,0.
            Assert.Equal(3, marks.Length);
            Assert.True(marks[0].Position.IsEqualTo(new Point3d(0, 10, 0), new Tolerance(1e-6, 1e-6)));
            // At 0,10 the circle runs towards −X, an angle of π; at −10,0 it runs towards −Y, an
            // angle of 3π/2.
            Assert.Equal(Math.PI, marks[0].Rotation, 6);
            Assert.Equal(3 * Math.PI / 2, marks[1].Rotation, 6);
            var definition = (BlockTableRecord)marks[0].BlockTableRecord.Open(OpenMode.ForRead);
            Assert.Equal(Path.GetFileName(block), definition.Name);
            Assert.IsType<Line>(definition.Cast<ObjectId>().Single().Open(OpenMode.ForRead));
            // The second run asks for a block named none, which exists neither in the drawing nor
            // as a file.
            Assert.Contains("Block not found.", output);
        }

        [Fact]
        public void BreakCurveBreaksTheSelectedCurvesWhereTheyCross()
        {
            string drawing = Drawing(
                () => new Line(new Point3d(0, 0, 0), new Point3d(90, 0, 0)),
                () => new Line(new Point3d(30, -10, 0), new Point3d(30, 10, 0)),
                () => new Circle(new Point3d(60, 0, 0), Vector3d.ZAxis, 5),
                // It ends on the first line, which breaks there too; it stays as it is.
                () => new Line(new Point3d(80, 0, 0), new Point3d(80, 10, 0)),
                // The filter's "*Line" takes in a multiline, which is no curve: it is passed over.
                () => new Mline());

            Run("BreakCurve\nALL\n", drawing: drawing);

            // The long line breaks at 30 (the vertical line), at 55 and 65 (the circle) and at 80,
            // giving 30, 25, 10, 15 and 10. The vertical line breaks into 10 and 10, and the line
            // ending at 80 stays 10 long.
            Assert.Equal(new[] { 10.0, 30, 25, 10, 15, 10, 10, 10 }, All<Line>().Select(l => Math.Round(l.Length, 9)));
            Assert.Equal(2, All<Arc>().Count());
            // The circle, cut at 55,0 and 65,0, becomes two arcs whose lengths add up to its
            // circumference, 2π × 5 = 10π.
            Assert.Equal(10 * Math.PI, All<Arc>().Sum(a => a.GetDistanceAtParameter(a.EndParam)), 9);
            Assert.Empty(All<Circle>());
        }

        [Fact]
        public void SplitCurveCutsOpenAndClosedCurvesIntoEqualPieces()
        {
            string drawing = Drawing(
                () => new Line(new Point3d(0, 0, 0), new Point3d(90, 0, 0)),
                () => new Circle(new Point3d(60, 0, 0), Vector3d.ZAxis, 5),
                () => new Spline(2, false, false, false, new Point3dCollection(new[] { new Point3d(20, 20, 0), new Point3d(25, 30, 0), new Point3d(30, 20, 0) }), new DoubleCollection(), new DoubleCollection(), 0, 0));

            // 10,0 picks the line, 60,5 the top of the circle, and 25,25 the spline at its middle.
            Run("SplitCurve\n10,0\n3\nSplitCurve\n60,5\n4\nSplitCurve\n25,25\n2\n", drawing: drawing);

            Assert.Equal(new[] { 30.0, 30, 30 }, All<Line>().Select(l => Math.Round(l.Length, 9)));
            Arc[] arcs = All<Arc>().ToArray();
            Assert.Equal(4, arcs.Length);
            // Each quarter of a circle of radius 5 is 10π / 4 = 2.5π long.
            Assert.All(arcs, a => Assert.Equal(2.5 * Math.PI, a.GetDistanceAtParameter(a.EndParam), 9));
            Assert.Empty(All<Circle>());
            // A spline's pieces are splines of the same curve, meeting at its middle.
            Spline[] splines = All<Spline>().ToArray();
            Assert.Equal(2, splines.Length);
            Assert.Equal(splines[0].GetDistanceAtParameter(splines[0].EndParam), splines[1].GetDistanceAtParameter(splines[1].EndParam), 6);
            Assert.True(splines[0].EndPoint.IsEqualTo(new Point3d(25, 25, 0)) && splines[1].StartPoint.IsEqualTo(splines[0].EndPoint));
            // 0.5625·(20,20) + 0.375·(25,30) + 0.0625·(30,20) = (22.5, 23.75), the quadratic
            // through these control points at 0.25, so the first piece keeps the curve's own
            // parameters.
            Assert.True(splines[0].GetPointAtParameter(0.25).IsEqualTo(new Point3d(22.5, 23.75, 0)));
        }
    }
}
