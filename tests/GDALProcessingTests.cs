using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Tests
{
    public class GDALProcessingTests
    {
        [Fact]
        public void RectifiesAnImageIntoAFlippedJpeg()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gdaltest" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string image = Path.Combine(dir, "scan.png");
            using (var b = new Bitmap(64, 48))
            {
                using (var g = Graphics.FromImage(b)) { g.Clear(Color.White); g.FillRectangle(Brushes.Red, 0, 0, 64, 8); }
                b.Save(image, ImageFormat.Png);
            }

            var r = Run.Exe("GDALProcessing.exe", null, image + "::0::0::0::48::64::0::64::48::0::48::0::0::64::48::64::0");

            Assert.Equal(0, r.Code);
            string rectified = Path.Combine(dir, "scan_rectified.png");
            Assert.Contains("Output saved to: " + rectified, r.Out);
            byte[] head = File.ReadAllBytes(rectified);
            Assert.Equal(0xFF, head[0]); Assert.Equal(0xD8, head[1]); // JPEG data under the rectified name
            Assert.False(File.Exists(image + "_with_gcp.tif"));
            using (var result = new Bitmap(rectified))
            {
                // The red band, at the top of the source, is mirrored to the bottom by the warp and back to the top by the flip.
                Color top = result.GetPixel(result.Width / 2, 2), bottom = result.GetPixel(result.Width / 2, result.Height - 3);
                Assert.True(top.R > 200 && top.G < 100, "top " + top);
                Assert.True(bottom.G > 200, "bottom " + bottom);
            }
        }

        [Theory]
        [InlineData("scan.png::1::2::3")]
        [InlineData("scan.png::1::2::x::4")]
        [InlineData("scan.png::1::2::::4")]
        public void MalformedArgumentPrintsFormatMessageAndWritesNothing(string arg)
        {
            string dir = Path.Combine(Path.GetTempPath(), "gdaltest" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var r = Run.Exe("GDALProcessing.exe", null, Path.Combine(dir, arg));
            Assert.Contains("Invalid argument format.", r.Out);
            Assert.Empty(Directory.GetFiles(dir));
        }
    }
}
