using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TD_MgdTest;
using Teigha.DatabaseServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TD_MgdCSTest: its start stops at the toolkit's activation; behind it, the program's own
    /// doTests (as Main calls it once HostApplicationServices.Current is its HostAppServ) lists,
    /// runs and counts the registered tests.
    /// </summary>
    [Collection("Host in-process")]
    public class TDMgdCSTestTests
    {
        static readonly Assembly program = typeof(TestCore).Assembly;
        static readonly Type main = program.GetType("TD_MgdCSTest.Program");

        /// <summary>Runs the program's doTests with the arguments, behind the activation, and returns what it printed.</summary>
        static string DoTests(params string[] args)
        {
            HostApplicationServices.Current = (HostApplicationServices)Activator.CreateInstance(program.GetType("TD_MgdCSTest.HostAppServ"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null }, null);
            Environment.SetEnvironmentVariable("DDPLOTSTYLEPATHS", (string)HostApplicationServices.Current.GetType().GetMethod("FindConfigPath").Invoke(HostApplicationServices.Current, new object[] { "PrinterStyleSheetDir" }));
            TestCore.singleTestFound = false;
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            object testAux = null;
            try
            {
                testAux = main.GetMethod("createTestAux", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
                program.GetType("TD_MgdTest.TestAux").GetProperty("isSpaModeler").SetValue(null, main.GetMethod("loadSpaModeler", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
                main.GetMethod("doTests", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args, testAux });
            }
            finally
            {
                testAux?.GetType().GetMethod("Dispose").Invoke(testAux, null);
                Console.SetOut(console);
            }
            return output.ToString();
        }

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tdmgd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ProgramStopsAtTheToolkitsActivation()
        {
            var r = Run.Exe("TD_MgdCSTest.exe", "", "get_test_names");

            Assert.Equal(3, r.Code);
            Assert.Contains("The drawing toolkit is not activated.", r.Out);
            Assert.Contains("FAILED", r.Out);
            Assert.DoesNotContain("Start tests", r.Out);
        }

        [Fact]
        public void TestNamesAreListedWithTheirClasses()
        {
            string output = DoTests("get_test_names");

            Assert.Contains("XrecordTest : Test", output);
            Assert.Contains("BrepTest : TestBrep", output);
            Assert.Contains("ArchitectureModule_Test : TestArchitecture", output);
            Assert.Contains("Spline_Test : TestSpline", output);
            Assert.DoesNotContain("Spline_Test : Test\n", output.Replace("\r", ""));
        }

        [Fact]
        public void TestRunByNameIsCountedPassedOrFailed()
        {
            int passed = TestCore.testsPassed, failed = TestCore.testsFailed, executed = TestCore.testsExecuted;

            string pass = DoTests("Interval_Periodical_Test", NewFolder());
            Assert.Contains("TESTNAME:Interval_Periodical_Test", pass);
            Assert.Contains("SUCCESS", pass);
            Assert.Equal(passed + 1, TestCore.testsPassed);

            // A test whose drawing file is not in the folder fails, and the run goes on to count it.
            string fail = DoTests("Ole2FrameTest", NewFolder());
            Assert.Contains("File Ole2FrameTest.dwg not found", fail);
            Assert.Contains("FAILED", fail);
            Assert.Equal(failed + 1, TestCore.testsFailed);
            Assert.Equal(executed + 2, TestCore.testsExecuted);
        }

        [Theory]
        [InlineData("GeLinear3dIntersectTest")] // a line's direction is a unit vector
        [InlineData("DimensionTextPosition_160")] // an entity in a drawing takes that drawing's defaults
        [InlineData("CellSetTextStyleId_Test")] // one in no drawing, with no working drawing, keeps its own
        [InlineData("Converter_Test")] // a malformed distance is error status 5
        public void TestsOfTheToolkitsRulesPassRunAlone(string name)
        {
            HostApplicationServices.WorkingDatabase = null;
            int passed = TestCore.testsPassed;

            Assert.Contains("SUCCESS", DoTests(name, NewFolder()));
            Assert.Equal(passed + 1, TestCore.testsPassed);
        }

        [Fact]
        public void TestRunByNumberIsTheOneAtThatPlaceInItsClassList()
        {
            var test = (TestCore)Activator.CreateInstance(program.GetType("TD_MgdTest.Test"), true);
            int number = Array.FindIndex(test.TestsCollection(), s => s.testName == "XrecordTest");

            string output = DoTests(number.ToString(), NewFolder());

            Assert.Contains("TESTNAME:XrecordTest", output);
            Assert.Contains("SUCCESS", output);
        }

        [Fact]
        public void NumberPastTheEndAndUnknownNameAreReported()
        {
            int executed = TestCore.testsExecuted;

            Assert.Contains("END_OF_TESTS_REACHED", DoTests("100000", NewFolder()));
            Assert.Contains("Could not find test with name NoSuchTest", DoTests("NoSuchTest", NewFolder()));
            Assert.Equal(executed, TestCore.testsExecuted);
        }

        [Fact]
        public void LogFileGetsTheOutput()
        {
            string folder = NewFolder(), output = NewFolder();

            DoTests("LineSegment3dOverlapCheck_Test", folder, output, "run.log");

            string log = File.ReadAllText(Path.Combine(output, "run.log"));
            Assert.Contains("TESTNAME:LineSegment3dOverlapCheck_Test", log);
            Assert.Contains("SUCCESS", log);
        }

        [Fact]
        public void ModelersTestWithoutAModelerSavesItsDrawingWithNoSurfaces()
        {
            int passed = TestCore.testsPassed;
            string output = NewFolder();

            string log = DoTests("ExtrudedSurfaceTest", NewFolder(), output);

            Assert.Contains("SpaModeler couldn't be loaded.", log);
            Assert.Contains("SUCCESS", log);
            Assert.Equal(passed + 1, TestCore.testsPassed);
            // The stand-in loads no modeler, so the test skips its extrusions and saves the drawing without them.
            using (var db = new Database(false, true))
            {
                db.ReadDwgFile(output + "\\ExtrudedSurfaceTest_TEIGHA.dwg", FileShare.Read, false, "");
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                    Assert.Empty(space.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<ExtrudedSurface>());
                }
            }
        }

        [Fact]
        public void RegressionTestCloningLinesPasses()
        {
            int passed = TestCore.testsPassed;

            string output = DoTests("DeepCloneObjects_7694", NewFolder(), NewFolder());

            Assert.Contains("TESTNAME:DeepCloneObjects_7694", output);
            Assert.Contains("SUCCESS", output);
            Assert.Equal(passed + 1, TestCore.testsPassed);
            // Each of the two lines asked for is cloned as a primary object.
            Assert.Equal(2, output.Split('\n').Count(line => line.Contains("IsPrimary - True")));
        }

        [Fact]
        public void LayoutTestPassesHearingTheLayoutManagersEventsInOrder()
        {
            int passed = TestCore.testsPassed;

            string output = DoTests("LayoutTest", NewFolder(), NewFolder());

            Assert.Contains("SUCCESS", output);
            Assert.Equal(passed + 1, TestCore.testsPassed);
            // LayoutCreated is heard once for each layout made in the first pass and twice in the second
            // (it is subscribed twice); the copy, rename and delete of the second pass follow.
            string[] heard = output.Replace("\r", "").Split('\n').Where(line => line.StartsWith("Layout") && !line.Contains(" ")).ToArray();
            Assert.Equal(Enumerable.Repeat("LayoutCreated", 6).Concat(new[] { "LayoutToBeCopied", "LayoutCopied", "LayoutToBeRenamed", "LayoutRenamed", "LayoutToBeRemoved", "LayoutRemoved" }), heard);
        }

        [Fact]
        public void PolylineTestOfClassTestPassesAndSavesItsDrawing()
        {
            int passed = TestCore.testsPassed;

            string output = DoTests("PolylineTest", NewFolder(), NewFolder());

            // Its polylines are made in code: widths, bulges, a removed vertex, a 2D polyline made from one.
            Assert.Contains("TESTNAME:PolylineTest", output);
            Assert.Contains("SUCCESS", output);
            Assert.Equal(passed + 1, TestCore.testsPassed);
            Assert.Contains("PolylineTestFile_", output);
        }

        [Fact]
        public void SubentityPathTestFailsForWantOfSubentitiesAndIsCounted()
        {
            int failed = TestCore.testsFailed;

            string output = DoTests("SubentityPathTest", NewFolder(), NewFolder());

            // The stand-in's solids have no faces, so no path is found under the graphics marker and the
            // test's first read of one fails.
            Assert.DoesNotContain("Could not find MethodInfo", output);
            Assert.Contains("Index was outside the bounds of the array", output);
            Assert.Contains("FAILED", output);
            Assert.Equal(failed + 1, TestCore.testsFailed);
        }

        [Fact]
        public void FiltersTestOfClassTestPassesAndSavesBothDrawings()
        {
            int passed = TestCore.testsPassed;

            string output = DoTests("FiltersTest", NewFolder(), NewFolder());

            // Made in code: a block of two solids inserted with a spatial filter in its reference's
            // extension dictionary, then a layer filter of two layers, one of them taken out again.
            Assert.Contains("TESTNAME:FiltersTest", output);
            Assert.Contains("SUCCESS", output);
            Assert.Equal(passed + 1, TestCore.testsPassed);
            Assert.Contains("LayerFilter.IsValid = True", output);
            Assert.Contains("FiltersSpaTest_", output);
            Assert.Contains("FiltersLayTest_", output);
        }
    }
}
