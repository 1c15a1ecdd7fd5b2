/*
 * Runs the sample commands that show message boxes and dialogs inside the test process, handing
 * each form that opens to a callback that reads it and closes it as a user would. Typed builds the
 * argument list and passes the callback to Host.Run. Boxes, ChooseFile and ChooseItem are
 * ready-made callbacks that find controls through the recursive Controls walk. Each test records
 * what its callback saw in a list or variable captured by the lambda, then asserts on that and on
 * the command output after the run returns. xUnit runs the tests of one collection one at a time,
 * so these in-process runs never overlap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sample commands of DotNetExamples (005) that show message boxes and dialogs, run in this process
    /// with the host stand-in; the test answers each dialog as a user would.
    /// </summary>
    [Collection("Host in-process")]
    public class DotNetExamplesDialogTests
    {
        /// <summary>Runs the typed commands with the plug-in on the drawing (a new one when null); each dialog that shows is answered.</summary>
        static string Typed(string input, Action<Form> answer, string drawing = null)
        {
            string plugin = Path.Combine(Run.Bin, "DotNetExamples.dll");
            // The drawing path, when given, is put ahead of the plug-in path. Without one, the
            // tests expect the run to start on a drawing named Drawing1.dwg.
            return Host.Run(input, answer, drawing == null ? new[] { plugin } : new[] { drawing, plugin });
        }

        /// <summary>The message of a message box (Mono's keeps it in a field, as it paints it).</summary>
        static string Message(Form box)
        {
            // The message is read by reflection from the non-public instance field msgbox_text. If
            // the box type has no such field, GetField returns null and this line throws
            // NullReferenceException, so the test fails instead of recording an empty message.
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>Answers each message box with OK, keeping its caption and message.</summary>
        static Action<Form> Boxes(List<string> shown)
        {
            return box =>
            {
                // The entry is caption, colon, space, message, so a box with an empty caption is
                // recorded as ': message'; the main-window and block tests compare against that
                // form.
                shown.Add(box.Text + ": " + Message(box));
                // Setting DialogResult on a modally shown form closes it, so the command goes on
                // as if OK were pressed.
                box.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Yields every descendant of parent depth first, each control before its own children, so
        /// the First and Single searches below cover nested panels too.
        /// </summary>
        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control control in parent.Controls)
                foreach (Control inner in new[] { control }.Concat(Controls(control)))
                    yield return inner;
        }

        /// <summary>Types the file name into a file dialog and presses its Open or Save button.</summary>
        static void ChooseFile(Form dialog, string name)
        {
            // The exact-type check skips ComboBox subclasses, and the DropDown style picks the
            // editable file-name box over plain drop-down lists. First throws if no such box
            // exists.
            Controls(dialog).OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
            // Ampersands are stripped so that a caption with an access-key marker, such as
            // '&Open', still matches.
            Controls(dialog).OfType<Button>().First(button => button.Text.Replace("&", "") == "Open" || button.Text.Replace("&", "") == "Save").PerformClick();
        }

        /// <summary>Picks the item in the host's list dialog and presses OK.</summary>
        static void ChooseItem(Form dialog, string item)
        {
            // Single throws unless the dialog has exactly one list box, and the next line likewise
            // needs exactly one button captioned OK, so an unexpected layout fails the test.
            Controls(dialog).OfType<ListBox>().Single().SelectedItem = item;
            Controls(dialog).OfType<Button>().Single(button => button.Text == "OK").PerformClick();
        }

        [Fact]
        public void LoadedAssembliesAreListedInAMessageBox()
        {
            var shown = new List<string>();

            // Only the message boxes are inspected here; the command output is ignored.
            Typed("ExLoadedAssemblies\n", Boxes(shown));

            Assert.StartsWith("Loaded assemblies: ", shown.Single());
            // The trailing newline requires the plug-in's file name to end an entry rather than
            // merely appear inside a longer one.
            Assert.Contains("DotNetExamples.dll\n", shown.Single());
        }

        [Fact]
        public void ACircleCommandGivenAValueItCantTakeShowsWhyAndDrawsNothing()
        {
            var shown = new List<string>();

            string output = Typed("ExDrawCircleException\n", Boxes(shown));

            Assert.Contains("DateTime", shown.Single());
            // No 'Added' line means the failed command created no entity.
            Assert.DoesNotContain("Added", output);
        }

        [Fact]
        public void TheMainWindowsTitleNamesTheProductAndTheDrawing()
        {
            var shown = new List<string>();

            Typed("ExNetTestMainWindow\n", Boxes(shown));

            // The caption is empty, so the whole entry is ': ' followed by the window title.
            Assert.Equal(": CMS IntelliCAD - [Drawing1.dwg]", shown.Single());
        }

        [Fact]
        public void AVetoedCloseIsAbortedAndSaysSo()
        {
            var shown = new List<string>();

            // Both runs append to the same list, so Single below checks that only the run answered
            // 1 showed a box, while the run answered 0 showed none.
            string vetoed = Typed("ExVetoDocClose\n1\n", Boxes(shown));
            string closed = Typed("ExVetoDocClose\n0\n", Boxes(shown));

            Assert.Contains("'DocumentBeginClose' request is vetoed.\nThe document 'Drawing1.dwg' will not be closed.", shown.Single());
            Assert.Contains("EVENT HANDLER: CloseAborted for document 'Drawing1.dwg'", vetoed);
            Assert.Contains("EVENT HANDLER: CloseWillStart for document 'Drawing1.dwg'", closed);
            // A veto must stop the close before CloseWillStart is reported.
            Assert.DoesNotContain("CloseWillStart", vetoed);
        }

        [Fact]
        public void AnAdvancedBlockCommandTellsAStaticBlock()
        {
            var shown = new List<string>();
            // The drawing holds both Door references plus line B.
            string drawing = DotNetExamplesTests.Drawing(DotNetExamplesTests.Doors.Concat(new[] { DotNetExamplesTests.Line }).ToArray());

            // B first picks the line, which the command refuses. Then 5 picks the Door reference
            // that carries an attribute.
            string output = Typed("ExAdvancedBlock\nB\n5\n", Boxes(shown), drawing);

            Assert.Contains("Select only a BLOCK.", output);
            Assert.Equal(": Static block selected", shown.Single());
        }

        [Fact]
        public void ASelectionThumbnailShowsInItsForm()
        {
            Size? image = null;
            string drawing = DotNetExamplesTests.Drawing(DotNetExamplesTests.Square);

            Typed("ExSelectionThumbnail\nA\n", form =>
            {
                // The size is captured inside the callback because the form is already closed when
                // Typed returns.
                image = Controls(form).OfType<PictureBox>().Single().Image.Size;
                form.DialogResult = DialogResult.OK;
            }, drawing);

            // The value stays null, and the check fails, if no form with a picture box was shown.
            Assert.Equal(new Size(800, 450), image);
        }

        [Fact]
        public void BlockImagesAreSavedWhereTheUserChooses()
        {
            // A fresh folder per run keeps files from earlier runs from satisfying the check.
            string folder = Path.Combine(Path.GetTempPath(), "blocks" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var offered = new List<string>();
            string drawing = DotNetExamplesTests.Drawing(DotNetExamplesTests.Doors);

            // The selection 5 7 picks both Door references, and a save dialog is expected for
            // each.
            Typed("ExCreateBlockImage\n5 7\n", dialog =>
            {
                // The name is built from the count before this dialog is recorded, so the first
                // dialog saves 0.bmp and the second 1.bmp.
                string name = Path.Combine(folder, offered.Count + ".bmp");
                offered.Add(dialog.Text);
                ChooseFile(dialog, name);
            }, drawing);

            Assert.Equal(new[] { "Save Block Image", "Save Block Image" }, offered);
            // Only the second image is opened. The using block disposes the Bitmap, which releases
            // the file.
            using (var image = new Bitmap(Path.Combine(folder, "1.bmp")))
                Assert.Equal(new Size(100, 100), image.Size);
        }

        [Fact]
        public void HostDialogsHandBackWhatTheUserChose()
        {
            string file = Path.GetTempFileName();
            // Answers are dequeued in the order the dialogs appear, which must match the order of
            // the typed commands. A seventh dialog would make Dequeue throw
            // InvalidOperationException.
            var answers = new Queue<Action<Form>>(new Action<Form>[]
            {
                dialog => ChooseItem(dialog, "Continuous"),
                dialog => ChooseItem(dialog, "LineWeight025"),
                dialog => ChooseItem(dialog, "3"),
                dialog => dialog.DialogResult = DialogResult.Cancel,
                dialog => ChooseFile(dialog, file),
                dialog => ChooseFile(dialog, file + ".dwg"),
            });

            string output = Typed("ExLinetypeDialog\nExLineWeightDialog\nExColorDialog\nExColorDialog\nExOpenFileDialog\nExSaveFileDialog\n", dialog => answers.Dequeue()(dialog));

            Assert.Contains("Selected linetype Id: (4)", output);
            Assert.Contains("Selected LineWeight: LineWeight025", output);
            Assert.Contains("Selected color: 3", output);
            // The second color dialog was cancelled, so the command reports the cancel instead of
            // a color.
            Assert.Contains("Dialog canceled.", output);
            // Carriage returns are removed so the check holds whether the output uses '\r\n' or
            // '\n' line ends.
            Assert.Contains("Selected Files:\n  " + file, output.Replace("\r", ""));
            Assert.Contains("Selected File: " + file + ".dwg", output);
        }
    }
}
