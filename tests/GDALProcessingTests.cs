/*
 * Runs the rectifying program as a child process on a blank PNG written into a fresh temporary
 * folder. It then checks the JPEG written beside the source, or that a malformed argument writes
 * no file at all.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Tests
{
    public class GDALProcessingTests
    {
        [Theory]
        [InlineData("scan.png", "scan_rectified.png")]
        [InlineData("scan", "scan_rectified")] // a file name with no extension
        public void RectifiesAnImageIntoAJpegOfTheWarpedSize(string name, string rectifiedName)
        {
            string dir = Path.Combine(Path.GetTempPath(), "gdaltest" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string image = Path.Combine(dir, name);
            using (var b = new Bitmap(64, 48))
                b.Save(image, ImageFormat.Png);

            // The points stretch the image to twice its width.
            var r = Run.Exe("GDALProcessing.exe", null, image + "::0::0::0::48::64::0::128::48::0::48::0::0::64::48::128::0");

            Assert.Equal(0, r.Code);
            // The output name is the source name with _rectified put before any extension:
            // scan.png gives scan_rectified.png, and scan gives scan_rectified.
            string rectified = Path.Combine(dir, rectifiedName);
            Assert.Contains("Output saved to: " + rectified, r.Out);
            byte[] head = File.ReadAllBytes(rectified);
            Assert.Equal(0xFF, head[0]); Assert.Equal(0xD8, head[1]); // JPEG data under the rectified name
            Assert.False(File.Exists(image + "_with_gcp.tif"));
            // In numbers, 64 by 48 has a diagonal of 80, and the 128 by 48 target spans about
            // 136.7. Each pixel then covers about 1.71 units, and 128/1.71 ≈ 75 and 48/1.71 ≈ 28.
            using (var result = new Bitmap(rectified))
            {
                // gdalwarp keeps square pixels and the source's count along the diagonal (80): 128 by 48 in 75 by 28.
                Assert.Equal(new Size(75, 28), result.Size);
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
            // The arguments have too few numbers, a field that is not a number, and an empty
            // field. No image is created first, so any file found here came from the program.
            var r = Run.Exe("GDALProcessing.exe", null, Path.Combine(dir, arg));
            Assert.Contains("Invalid argument format.", r.Out);
            Assert.Empty(Directory.GetFiles(dir));
        }
    }
}
