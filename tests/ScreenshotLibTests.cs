/*
 * Checks the Screenshot class in three ways. The example program, run as a child process, saves a
 * capture the size of the primary screen. Save and Get report nothing while no capture is held.
 * Hide and Show act only on the forms last hidden.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ScreenshotLib;
using Xunit;

namespace Tests
{
    public class ScreenshotLibTests
    {
        [Fact]
        public void ExampleTakesTheScreenAndSavesItAtTheScreensSize()
        {
            string png = Path.Combine(Path.GetTempPath(), "shot" + System.Guid.NewGuid().ToString("N") + ".png");

            // The child writes the PNG at the given path; a zero exit code is required before the
            // file is opened.
            var r = Run.Exe("ScreenshotExample.exe", null, png);

            Assert.Equal(0, r.Code);
            using (var image = new Bitmap(png))
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, image.Size);
        }

        [Fact]
        public void SaveWritesNothingBeforeTakeOrAfterReset()
        {
            string png = Path.Combine(Path.GetTempPath(), "shot" + System.Guid.NewGuid().ToString("N") + ".png");
            var shot = new Screenshot();

            Assert.False(shot.Save(png, ImageFormat.Png));
            Assert.Null(shot.Get());
            Assert.False(File.Exists(png));

            // Get returns the very bitmap Take made, and Reset drops it, so Save reports false
            // again.
            Bitmap taken = shot.Take();
            Assert.Same(taken, shot.Get());
            shot.Reset();
            Assert.Null(shot.Get());
            Assert.False(shot.Save(png, ImageFormat.Png));
            Assert.False(File.Exists(png));
        }

        [Fact]
        public void HideHidesTheFormsAndShowBringsBackOnlyTheLastHidden()
        {
            using (Form a = new Form(), b = new Form())
            {
                a.Show(); b.Show();
                var shot = new Screenshot();

                shot.Hide(a);
                shot.Hide(b); // replaces the list: a is no longer remembered
                Assert.False(a.Visible);
                Assert.False(b.Visible);

                shot.Show();
                Assert.True(b.Visible);
                Assert.False(a.Visible);

                // The array overload remembers both forms; after Reset, Show has none to bring
                // back.
                shot.Hide(new Control[] { a, b });
                Assert.False(a.Visible || b.Visible);
                shot.Reset(); // forgets the hidden windows
                shot.Show();
                Assert.False(a.Visible || b.Visible);
            }
        }
    }
}
