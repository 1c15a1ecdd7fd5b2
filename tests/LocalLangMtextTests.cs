/*
 * Runs the LocalLangMtext survey-number commands through Host.Run, then reads the host's active
 * drawing by reflection and checks the MText markers and count left in it. xUnit makes a new
 * instance per test, so the constructor writes the language and font values before every test and
 * Dispose clears them after. Markers and the count are told apart by the application name in their
 * XData.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The survey-number commands of LocalLangMtext (001) typed into the host stand-in, run in this
    /// process so that the test reads the drawing they leave. The local language and its font stand in
    /// the registry as the plug-in's editor saves them when a user first picks them (the editor is a WPF
    /// window, which can't run here).
    /// </summary>
    [Collection("Host in-process")]
    public class LocalLangMtextTests : IDisposable
    {
        const string Key = @"SOFTWARE\ActCAD";
        /// <summary>
        /// Field initializers run before the constructor body, so this records whether the key
        /// existed before the test wrote to it. Dispose deletes the whole tree only when it did
        /// not.
        /// </summary>
        readonly bool keyExisted = Registry.CurrentUser.OpenSubKey(Key) != null;

        public LocalLangMtextTests()
        {
            using (RegistryKey language = Registry.CurrentUser.CreateSubKey(Key + @"\LocalLanguage"))
            {
                language.SetValue("LocalLanguage", "mr-IN");
                language.SetValue("LocalLanguageFont", "Mangal");
            }
        }

        public void Dispose()
        {
            if (!keyExisted)
                Registry.CurrentUser.DeleteSubKeyTree(Key);
        }

        /// <summary>Runs the typed commands on the drawing (a new one when null); the output and the drawing the host is left with.</summary>
        static (string Out, Database Drawing) Typed(string input, string drawing = null)
        {
            string plugin = Path.Combine(Run.Bin, "LocalLangMtext.dll");
            // A drawing, when given, is passed before the plug-in path.
            string output = Host.Run(input, form => { }, drawing == null ? new[] { plugin } : new[] { drawing, plugin });
            // LoadFrom on the same path yields the assembly that Host.Run already executed, so
            // this static document manager is the one the run left behind.
            object documents = Assembly.LoadFrom(Path.Combine(Run.Bin, "CadHost.exe")).GetType("IntelliCAD.ApplicationServices.Core.Application").GetProperty("DocumentManager").GetValue(null);
            object document = documents.GetType().GetProperty("MdiActiveDocument").GetValue(documents);
            return (output, (Database)document.GetType().GetProperty("Database").GetValue(document));
        }

        /// <summary>The texts of model space that carry XData of the application, in the order they were added.</summary>
        static MText[] Tagged(Database db, string application)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                // 1001 is the XData group code for a registered application name, so any text
                // tagged with that application is kept, whatever values follow.
                return space.Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<MText>()
                    .Where(text => text.XData != null && text.XData.AsArray().Contains(new TypedValue(1001, application))).ToArray();
            }
        }

        [Fact]
        public void MapNumberSeriesNumbersOnFromTheHighestMarkerOfTheDrawing()
        {
            string path = Path.Combine(Path.GetTempPath(), "survey" + Guid.NewGuid().ToString("N") + ".dwg");
            using (var db = new Database(true, true))
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                    // The markers are added in the order 9, 10, 3, so the next number must come
                    // from the highest (10), not from the last marker or the marker count.
                    foreach (string number in new[] { "9", "10", "3" })
                    {
                        var marker = new MText { Contents = "\\fMangal;" + number, TextHeight = 2.5 };
                        space.AppendEntity(marker);
                        tr.AddNewlyCreatedDBObject(marker, true);
                        marker.XData = new ResultBuffer(new TypedValue(1001, "SurveyNo"), new TypedValue(1000, number));
                    }
                    tr.Commit();
                }
                db.SaveAs(path, DwgVersion.Current);
            }

            var r = Typed("MapNumberSeries\n10,10\n20,5\nesc\n", path);

            // A drawing that already has markers gets no height prompt, and the new markers take
            // 2.5 like the existing ones.
            Assert.DoesNotContain("Text Height", r.Out);
            MText[] markers = Tagged(r.Drawing, "SurveyNo");
            // Text gives the plain number, while Contents keeps the font code for the font set in
            // the registry.
            Assert.Equal(new[] { "9", "10", "3", "11", "12" }, markers.Select(m => m.Text));
            Assert.Equal("\\fMangal;11", markers[3].Contents);
            Assert.Equal(new Point3d(20, 5, 0), markers[4].Location);
            Assert.Equal(2.5, markers[4].TextHeight);
            Assert.Equal(new[] { new TypedValue(1001, "SurveyNo"), new TypedValue(1000, "12") }, markers[4].XData.AsArray());
        }

        [Fact]
        public void MapNumberSeriesStartsAtOneOnADrawingWithNoMarkers()
        {
            // A new drawing has no markers, so the height is asked for; the empty line after the
            // second point ends the command.
            var r = Typed("MapNumberSeries\n2.5\n0,0\n5,5\n\n");

            Assert.Contains("Enter Text Height for Marker:", r.Out);
            MText[] markers = Tagged(r.Drawing, "SurveyNo");
            Assert.Equal(new[] { "1", "2" }, markers.Select(m => m.Text));
            Assert.Equal(2.5, markers[0].TextHeight);
        }

        [Fact]
        public void MapNumberCountPlacesOneCountAndUpdatesItOnTheNextRun()
        {
            // Three markers at height 2 are placed, then a count at 50,50, then one more marker,
            // then a second count with no point typed. The count must be updated in place to 4
            // rather than placed again.
            var r = Typed("MapNumberSeries\n2\n0,0\n1,1\n2,2\nesc\nMapNumberCount\n50,50\nMapNumberSeries\n3,3\nesc\nMapNumberCount\n");

            // Splitting on the prompt and skipping the text before its first match leaves one
            // piece per prompt, so a single piece means the point was asked for once.
            Assert.Single(r.Out.Split(new[] { "Select Point to Place Count" }, StringSplitOptions.None).Skip(1));
            MText count = Assert.Single(Tagged(r.Drawing, "SurveyNoCnt"));
            Assert.Equal("\\fMangal;4", count.Contents);
            Assert.Equal(new Point3d(50, 50, 0), count.Location);
            Assert.Equal(2, count.TextHeight);
            Assert.Equal(new[] { "1", "2", "3", "4" }, Tagged(r.Drawing, "SurveyNo").Select(m => m.Text));
        }
    }
}
