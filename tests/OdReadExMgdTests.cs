/*
 * Checks the OdReadExMgd sample. As a child process it stops at the toolkit's activation error,
 * and its DbDumper, called directly, dumps a drawing built here and read back from file. The dump
 * is captured by swapping Console.Out, and Item cuts out the indented block under one heading so
 * each part is compared line by line, trimmed.
 */
using System;
using System.IO;
using System.Linq;
using OdReadExMgd;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace Tests
{
    [Collection("Host in-process")]
    public class OdReadExMgdTests
    {
        [Fact]
        public void ProgramStopsAtTheToolkitsActivation()
        {
            // The error must appear without the banner text or the success line, so the program
            // stops before printing either.
            var r = Run.Exe("OdReadExMgd.exe", "\n", Path.Combine(Path.GetTempPath(), "any.dwg"), "-NoWait");

            Assert.Contains("OdReadExMgd Error: The drawing toolkit is not activated.", r.Out);
            Assert.DoesNotContain("developed using", r.Out);
            Assert.DoesNotContain("Finished Successfully", r.Out);
        }

        [Fact]
        public void DumpsADrawingReadBackFromItsFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "odreadex" + Guid.NewGuid().ToString("N") + ".dwg");
            Handle line, circle, text;
            using (var db = new Database(true, true))
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                    // Colour index 1 and the lock give the Pipes record values that the default
                    // layer 0 lacks.
                    var layer = new LayerTableRecord { Name = "Pipes", Color = Color.FromColorIndex(ColorMethod.ByAci, 1), IsLocked = true };
                    layers.Add(layer);
                    tr.AddNewlyCreatedDBObject(layer, true);

                    var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    var space = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    // The text holds a tab, which the dump must print unchanged.
                    var entities = new Entity[]
                    {
                        new Line(new Point3d(1, 1, 0), new Point3d(4, 5, 0)),
                        new Circle(new Point3d(10, 0, 0), Vector3d.ZAxis, 2),
                        new DBText { Position = new Point3d(0, 8, 0), Height = 2.5, TextString = "Pump\troom" },
                    };
                    foreach (var entity in entities)
                    {
                        entity.Layer = "Pipes";
                        space.AppendEntity(entity);
                        tr.AddNewlyCreatedDBObject(entity, true);
                    }
                    // Handles are read after AppendEntity, which assigns them; the dump names each
                    // entity by its handle in angle brackets.
                    line = entities[0].Handle; circle = entities[1].Handle; text = entities[2].Handle;
                    tr.Commit();
                }
                db.SaveAs(path, DwgVersion.Current);
            }

            var output = new StringWriter();
            // Database(false, false) starts empty, so everything dumped comes from the file. The
            // finally block puts the console back even when the dump throws.
            using (var db = new Database(false, false))
            {
                db.ReadDwgFile(path, FileShare.Read, true, "");
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    TextWriter console = Console.Out;
                    Console.SetOut(output);
                    try { new DbDumper().dump(db, 0); }
                    finally { Console.SetOut(console); }
                    tr.Commit();
                }
            }
            string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal(new[] { "Current layer:  0", "Insertion base: (0,0,0)", "Linetype scale: 1", "Text size:      0.2" },
                Item(lines, "Header").Select(l => l.Trim()));
            string[] pipes = Item(lines, "LayerTableRecord \"Pipes\"").Select(l => l.Trim()).ToArray();
            Assert.Contains("Color:          1", pipes);
            Assert.Contains("Locked:         True", pipes);
            Assert.Contains("Linetype:       Continuous", Item(lines, "LayerTableRecord \"0\"").Select(l => l.Trim()));
            string[] model = Item(lines, "BlockTableRecord \"*Model_Space\"");
            // A length of 5 follows from (1,1) to (4,5): a run of 3 and a rise of 4. The
            // circumference 2π·2 is compared as 4π, formatted the same way.
            Assert.Equal(new[] { "Layer:          Pipes", "Color:          BYLAYER", "Start point:    (1,1,0)", "End point:      (4,5,0)", "Length:         5" },
                Item(model, "Line <" + line + ">").Select(l => l.Trim()));
            Assert.Equal(new[] { "Layer:          Pipes", "Color:          BYLAYER", "Center:         (10,0,0)", "Radius:         2", "Normal:         (0,0,1)", "Circumference:  " + (4 * Math.PI) },
                Item(model, "Circle <" + circle + ">").Select(l => l.Trim()));
            Assert.Equal(new[] { "Layer:          Pipes", "Color:          BYLAYER", "Position:       (0,8,0)", "Height:         2.5", "Rotation:       0", "Text:           Pump\troom" },
                Item(model, "DBText <" + text + ">").Select(l => l.Trim()));
            // Paper space holds no entities, so only its origin line sits under it.
            Assert.Equal(new[] { "Origin:         (0,0,0)" }, Item(lines, "BlockTableRecord \"*Paper_Space\"").Select(l => l.Trim()));
        }

        /// <summary>The lines under the item that starts with head: those indented further than it, up to the next item at its level.</summary>
        static string[] Item(string[] lines, string head)
        {
            // The first line whose trimmed text starts with head is taken, so a head must not also
            // be a prefix of an earlier heading.
            int at = Array.FindIndex(lines, l => l.Trim().StartsWith(head));
            Assert.True(at >= 0, head + " is not in the dump:\n" + string.Join("\n", lines));
            int indent = lines[at].Length - lines[at].TrimStart().Length;
            // The block lasts while lines are indented deeper than the head. For a head at 2
            // spaces, lines at 4 are kept, and the next line at 2 or fewer ends it, a blank line
            // included.
            return lines.Skip(at + 1).TakeWhile(l => l.Length - l.TrimStart().Length > indent).ToArray();
        }
    }
}
