/*
 * Starts the host executable as a separate process for each run, feeds the typed commands as its
 * input and checks what it prints. Drawing writes a temporary drawing file from one-line object
 * records. Square, Line and Doors are shared fixtures, combined by these tests and by the dialog
 * tests. Many tests end with ExNetZoom, whose printed view center and size give the extents of
 * what the drawing holds, so moves and additions are checked by their numbers.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The sample commands of DotNetExamples (005) that show no dialog, typed into the host stand-in as a user runs them.</summary>
    public class DotNetExamplesTests
    {
        /// <summary>Runs the typed commands with the plug-ins, on the drawing (a new one when null).</summary>
        internal static string Typed(string input, string drawing = null)
        {
            string[] plugins = { Path.Combine(Run.Bin, "DotNetExamples.dll"), Path.Combine(Run.Bin, "DotNetExamplesACAD.dll") };
            // With a drawing, the arguments are the drawing followed by both plug-ins; without
            // one, only the plug-ins are passed.
            var r = drawing == null ? Run.Exe("CadHost.exe", input, plugins) : Run.Exe("CadHost.exe", input, drawing, plugins[0], plugins[1]);
            // A nonzero exit code fails the test before any output is examined.
            Assert.Equal(0, r.Code);
            return r.Out;
        }

        /// <summary>A drawing file with model space (handle 2) and the objects given, one line each, as the README writes them.</summary>
        internal static string Drawing(params string[] objects)
        {
            // A GUID in the name gives each call its own file, so runs never share a drawing.
            string path = Path.Combine(Path.GetTempPath(), "examples" + Guid.NewGuid().ToString("N") + ".dwg");
            // Each record is tab-separated: type name, handle, owner handle, then Name=Value
            // properties. The block table (handle 1) owns model space (handle 2), which the
            // fixtures give as their owner.
            File.WriteAllLines(path, new[]
            {
                "CadToolkit drawing\tCurrent",
                "header",
                "Teigha.DatabaseServices.BlockTable\t1\t0",
                "Teigha.DatabaseServices.BlockTableRecord\t2\t1\tName=*Model_Space"
            });
            // Objects are appended after the header lines, so each follows the model space record
            // it refers to.
            File.AppendAllLines(path, objects);
            return path;
        }

        /// <summary>
        /// A closed square from 0,0 to 10,10, owned by model space.
        /// </summary>
        internal const string Square = "Teigha.DatabaseServices.Polyline\tA\t2\tClosed=True\tVertices=0,0,0,0,0;10,0,0,0,0;10,10,0,0,0;0,10,0,0,0";
        /// <summary>
        /// Line B runs from 20,0 to 30,0.
        /// </summary>
        internal const string Line = "Teigha.DatabaseServices.Line\tB\t2\tStartPoint=20,0,0\tEndPoint=30,0,0";

        /// <summary>A block Door (handle 3, one line) inserted twice: 5 with an attribute, 7 without.</summary>
        internal static readonly string[] Doors =
        {
            "Teigha.DatabaseServices.BlockTableRecord\t3\t1\tName=Door",
            "Teigha.DatabaseServices.Line\t4\t3\tStartPoint=0,0,0\tEndPoint=1,0,0",
            "Teigha.DatabaseServices.BlockReference\t5\t2\tBlockTableRecord=3\tPosition=40,0,0",
            "Teigha.DatabaseServices.AttributeReference\t6\t5\tTextString=D1",
            "Teigha.DatabaseServices.BlockReference\t7\t2\tBlockTableRecord=3\tPosition=50,0,0"
        };

        [Fact]
        public void SnapFindsTheNearestPointOnTheDrawingsCurves()
        {
            // The point 25,3 lies above line B, whose nearest point is (25,0,0). The point 12,4
            // lies right of the square, whose edge at x 10 gives (10,4,0).
            string output = Typed("ExSnap\n25,3\nExSnap\n12,4\nExSnap\nesc\n", Drawing(Square, Line));

            Assert.Contains("Point: (25,0,0)", output);
            Assert.Contains("Point: (10,4,0)", output);
            // A cancelled prompt gives no point to snap.
            Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("Point: ")));
        }

        [Fact]
        public void SnapWithoutCurvesFindsNoPoint()
        {
            // A new drawing holds no curves at all.
            Assert.Contains("No Snap point found.", Typed("ExSnap\n1,1\n"));
        }

        [Fact]
        public void DraggingMovesTheSelectionByTheTwoPoints()
        {
            // Line B, moved from 0,0 to 5,2, runs from 25,2 to 35,2, which gives center (30,2),
            // width 10 and height 0.
            string output = Typed("ExDragging\nB\n0,0\n5,2\nExNetZoom\n", Drawing(Line));

            Assert.Contains("View center (30,2), width 10, height 0", output);
        }

        [Fact]
        public void ACancelledPromptLeavesTheDrawingAsItWas()
        {
            // Cancelling at the second point leaves B spanning x 20 to 30, so the center stays
            // (25,0). Cancelling HatchFromPoint adds nothing.
            string output = Typed("ExDragging\nB\n0,0\nesc\nHatchFromPoint\nesc\nExNetZoom\n", Drawing(Line));

            Assert.Contains("View center (25,0), width 10, height 0", output);
            Assert.DoesNotContain("Added", output);
        }

        [Fact]
        public void EachPromptOfTheEditorEventCommandsReadsItsAnswer()
        {
            // The integer prompt refuses x before taking 7, and the keyword prompt refuses D
            // before taking b. ExHello at the end shows that each answer was used by its own
            // prompt.
            string output = Typed(
                "ExAngleEvent\n90\nExCornerEvent\n0,0\n4,3\nExDistanceEvent\n2.5\nExDoubleEvent\n1.5\nExEntityEvent\nA\n" +
                "ExIntegerEvent\nx\n7\nExKeywordEvent\nD\nb\nExNestedEntityEvent\nA\nExPointEvent\n1,2\nExSelectionEvent\nA\nALL\n" +
                "ExStringEvent\nsome text\nExHello\n", Drawing(Square));

            Assert.Contains("Requires an integer value.", output);
            Assert.Contains("Keyword [AAA/BBB/CCC]: ", output);
            Assert.Contains("Invalid option keyword.", output);
            Assert.Contains("Hello from DotNetExamples!", output);
            Assert.DoesNotContain("Unknown command", output);
            Assert.DoesNotContain("Exception", output);
        }

        [Fact]
        public void FileNamePromptsReadTheFileTyped()
        {
            string output = Typed("ExGetFileNameForOpen\nsome.dwg\nExGetFileNameForSave\nother.dwg\nExHello\n");

            // Splitting gives one more piece than there are prompts, so three pieces mean both
            // commands prompted once.
            Assert.Equal(2, output.Split(new[] { "Select File: " }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Hello from DotNetExamples!", output);
        }

        [Fact]
        public void SelectionFiltersCountWhatTheyLetThrough()
        {
            // The square is closed and polyline C is open. D has color 3 and B has none. Only Door
            // reference 5 has an attribute, so each filter expects exactly one.
            string output = Typed("ExSelClosed\nExSelByColor\nExSelWithSubentities\n", Drawing(new[]
            {
                Square,
                "Teigha.DatabaseServices.Polyline\tC\t2\tClosed=False\tVertices=0,20,0,0,0;5,20,0,0,0",
                "Teigha.DatabaseServices.Line\tD\t2\tColor=ByAci,3\tStartPoint=0,30,0\tEndPoint=5,30,0",
                Line
            }.Concat(Doors).ToArray()));

            Assert.Contains("Selected 1 closed polyline(s).", output);
            Assert.Contains("Selected 1 line(s) of color \"3\".", output);
            Assert.Contains("Selected 1 obj(s) with subentities.", output);
        }

        [Fact]
        public void AFilteredSelectionIsTheNextCommandsSelection()
        {
            // ExSelClosed leaves the square selected, so the first ExDragging moves it by 0,5
            // without prompting. The square then spans y 5 to 15, and with line B at y 0 and x 0
            // to 30 that gives center (15,7.5), width 30, height 15. Only the second ExDragging
            // asks to select objects.
            string output = Typed("ExSelClosed\nExDragging\n0,0\n0,5\nExNetZoom\nExDragging\n", Drawing(Square, Line));

            Assert.Contains("View center (15,7.5), width 30, height 15", output);
            Assert.Equal(1, output.Split(new[] { "Select objects" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void CirclesDrawnThroughTheHostsCircleCommandPassThroughTheirThreePoints()
        {
            string output = Typed("ExDrawCircleFromPoints\nExNetZoom\nExDrawCircleFromStrings\nExNetZoom\n");

            Assert.Contains("Added Circle", output);
            // Three pieces mean the view line appears twice, once after each way of drawing the
            // circle.
            Assert.Equal(3, output.Split(new[] { "View center (9.5,5), width 10.0499, height 10.0499" }, StringSplitOptions.None).Length);
        }

        [Fact]
        public void NetZoomShowsTheExtentsOfTheDrawing()
        {
            // The square and line give x 0 to 30, and the circle at 5,20 with radius 2 gives y 0
            // to 22, so the center is (15,11), width 30, height 22.
            string output = Typed("ExNetZoom\n", Drawing(Square, Line, "Teigha.DatabaseServices.Circle\tE\t2\tCenter=5,20,0\tRadius=2"));

            Assert.Contains("View center (15,11), width 30, height 22", output);
        }

        [Fact]
        public void HatchFromPointFillsTheSmallestClosedBoundaryAroundThePoint()
        {
            string drawing = Drawing(Square, "Teigha.DatabaseServices.Circle\tE\t2\tCenter=5,5,0\tRadius=2", Line);

            // 5,6 lies inside the circle, 1,1 lies inside the square but outside the circle, and
            // 40,40 lies outside every closed curve. The view after the first hatch still spans x
            // 0 to 30 and y 0 to 10.
            string output = Typed("HatchFromPoint\n5,6\nExNetZoom\nHatchFromPoint\n1,1\nHatchFromPoint\n40,40\n", drawing);

            Assert.Contains("Added Hatch F", output);
            Assert.Contains("Added Polyline 10", output);
            Assert.Equal(4, output.Split(new[] { "Added " }, StringSplitOptions.None).Length - 1);
            Assert.Contains("View center (15,5), width 30, height 10", output);
        }

        [Fact]
        public void TheTraceBoundaryLispTestPassesOnItsOutlines()
        {
            string drawing = Drawing(
                "Teigha.DatabaseServices.Polyline\tA\t2\tClosed=True\tVertices=-0.359474011457228,10.006463166872,0,0,0;0.288143666428286,9.50945425128561,0,0,0;0.967067638292912,10.0468708346085,0,0,0",
                "Teigha.DatabaseServices.Polyline\tB\t2\tClosed=True\tVertices=88.9390959904988,4.43840548798683,0,0,0;93.5902657961324,25.7635802572128,0,0,0;" +
                "88.0458956073347,29.537759964045,0,0,0;76.1313543833796,32.9135466441656,0,0,0;68.8369179420283,29.9051067559246,0,0,0;" +
                "65.8602464980028,12.0450780917722,0,0,0;78.2490012844218,4.15389104959771,0,0,0;85.3590238467899,3.4580165009404,0,0,0");

            // The Lisp call is echoed, then a blank line, then its result: 0 with the two
            // outlines, 101 on a new drawing.
            Assert.Contains("(DotNet_UnitTest_TraceBoundary)\n\n0\n", Typed("(DotNet_UnitTest_TraceBoundary)\n", drawing).Replace("\r", ""));
            Assert.Contains("(DotNet_UnitTest_TraceBoundary)\n\n101\n", Typed("(DotNet_UnitTest_TraceBoundary)\n").Replace("\r", ""));
        }

        [Fact]
        public void PointMonitorAndIdleHandlersRunOnTheDocumentsEditor()
        {
            // The monitor is on for the point 1,2 and off for 3,4, so its handler line must appear
            // exactly once.
            string output = Typed("ExPointMonitor\n1\nExPointEvent\n1,2\nExPointMonitor\n0\nExPointEvent\n3,4\nExIdle\n1\nExIdle\n0\n");

            Assert.Equal(1, output.Split(new[] { "DotNetExamples::ExReactorEvent::editor_PointMonitor" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("PointComputed : True", output);
            Assert.Contains("Raw point :\n(1,2,0)", output.Replace("\r", ""));
            Assert.Contains("Enter new value for Idle <1>", output);
        }

        [Fact]
        public void ANonStaticCommandKeepsOneInstanceForTheDocument()
        {
            // Two command calls and one Lisp call share one instance. Create is printed once, m
            // counts the two commands, l counts the Lisp call, and the Lisp function returns nil.
            string output = Typed("ExNonStaticMethod\nExNonStaticMethod\n(ExNonStaticLispFunction)\n").Replace("\r", "");

            Assert.Equal(1, output.Split(new[] { "ExNonStatic::Create" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("ExNonStatic::Method   : m=2, l=0", output);
            Assert.Contains("ExNonStatic::LispFunc : m=2, l=1\n\nnil", output);
        }

        [Fact]
        public void AClassWithoutAPublicConstructorIsMadeByItsCreate()
        {
            string output = Typed("ExCreateInsteadConstructor\nExCreateInsteadConstructor\n");

            // Create runs once for both calls, and c reaching 2 shows the second call reused the
            // same object.
            Assert.Equal(1, output.Split(new[] { "ExCreateInsteadConstructorClass::Create()" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("ExCreateInsteadConstructorClass::Command : c=2", output);
        }

        [Fact]
        public void LocalizedCommandsRunByTheirGlobalAndLocalNames()
        {
            // The leading underscore asks for the command by its global name.
            string output = Typed("_ExHello\nExGoodbye\n");

            Assert.Contains("Hello from DotNetExamples!", output);
            Assert.Contains("Goodbye from DotNetExamples!", output);
        }

        [Fact]
        public void ACommandOfACustomAttributeRunsByItsPrefixedName()
        {
            Assert.Contains("Hello from command with custom attribute", Typed("SPECIAL_COMMAND_PREFIX_PRINT_HELLO\n"));
        }

        [Fact]
        public void InterferenceOfSolidsAddsThreeSolids()
        {
            string output = Typed("ExFindInterferenceBetweenSolids\n");

            Assert.Equal(3, output.Split(new[] { "Added Solid3d" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void SelectEntitiesComInterfaceAndUcsToDcs()
        {
            // The expected view spans x 3 to 40. The circle's left edge, 5 minus 2, stays put,
            // while the square and line are shifted 10 to the right, so the line now ends at 30
            // plus 10.
            string output = Typed("ExSelectEntities\nExDragging\n0,0\n10,0\nExNetZoom\nExComInterface\n(ExModelUcsToDcs '(1 2.5 3))\n(ExModelUcsToDcs \"text\")\n",
                Drawing(Square, "Teigha.DatabaseServices.Circle\tE\t2\tCenter=5,5,0\tRadius=2", Line)).Replace("\r", "");

            Assert.Contains("View center (21.5,5), width 37, height 10", output);
            Assert.Contains("This message is printed from .NET command via COM interface", output);
            Assert.Contains("(1.0 2.5 3.0)", output);
            // Given a string instead of a point list, the function returns nil.
            Assert.Contains("(ExModelUcsToDcs \"text\")\n\nnil", output);
        }
    }
}
