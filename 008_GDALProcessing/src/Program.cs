/*
 * Takes a single argument holding an image path and coordinate quadruples joined by "::", checks
 * that every coordinate is numeric, then runs gdal_translate from the Assets folder to attach them
 * as ground control points in EPSG:4326. It then runs gdalwarp with thin plate spline to write a
 * "_rectified" copy. RunGdalCommand launches both tools, sets PROJ_LIB to Assets and returns each
 * exit code. A failing exit code stops the program with that same code. The result is then
 * reloaded, set to 400 DPI, rotated and flipped, saved as JPEG over itself, and the intermediate
 * file is deleted.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace GDALProcessing
{
    internal class Program
    {
        /// <summary>
        /// Main method to handle command-line arguments and execute GDAL processing.
        /// Expected format: <image_path>::<source_x1>::<source_y1>::<target_x1>::<target_y1>::...
        /// </summary>
        /// <param name="args">Command-line arguments</param>
        private static void Main(string[] args)
        {
            // The whole specification must arrive as one token, so paths containing spaces must be
            // quoted by the caller.
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: <image_path>::<source_x1>::<source_y1>::<target_x1>::<target_y1>::...");
                return;
            }

            string input = args[0];
            // For example "map.png::10::20::30.5::40" splits into 5 parts: the path plus one
            // quadruple.
            string[] parts = input.Split(new[] { "::" }, StringSplitOptions.None);

            // Validate argument structure: Must be image path + pairs (each point needs 4 values: x1,y1,x2,y2)
            if (parts.Length < 3 || parts.Length % 4 != 1)
            {
                // Reached unless the count is 5, 9, 13 and so on; 1 part also satisfies the modulo
                // test, but the lower bound rejects it, so at least one quadruple is required.
                Console.WriteLine("Invalid argument format.");
                return;
            }

            string imagePath = parts[0];
            StringBuilder gcpArgs = new StringBuilder();

            // Extract and format GCP (Ground Control Point) arguments
            for (int i = 1; i < parts.Length; i += 4)
            {
                for (int j = i; j < i + 4; j++)
                {
                    double value;
                    // Parsing uses the invariant culture, so decimals need a dot. The parsed value
                    // is discarded, and the original text is what gets passed on.
                    if (!double.TryParse(parts[j], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        Console.WriteLine("Invalid argument format.");
                        return;
                    }
                }

                // The values keep their given order, which gdal_translate reads as pixel, line, X,
                // Y. The trailing space separates the next option.
                gcpArgs.AppendFormat("-gcp {0} {1} {2} {3} ", parts[i], parts[i + 1], parts[i + 2], parts[i + 3]);
            }

            string gcpData = gcpArgs.ToString();
            string gdalWithGcp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets", "gdal_translate.exe");
            // The suffix follows the full name, so "map.png" gives "map.png_with_gcp.tif".
            string outputWithGcp = imagePath + "_with_gcp.tif";
            // "map.png" gives "map_rectified.png". A path without an extension gives
            // "map_rectified".
            string outputRectified = imagePath.Substring(0, imagePath.Length - Path.GetExtension(imagePath).Length) + "_rectified" + Path.GetExtension(imagePath);

            // Step 1: Add GCPs to the image using GDAL Translate
            int p1Exitcode = RunGdalCommand(gdalWithGcp, gcpData + " -a_srs EPSG:4326" + " \"" + imagePath + "\" \"" + outputWithGcp + "\"");

            if (p1Exitcode != 0)
            {
                Console.Error.WriteLine($"gdal_translate failed with exit code {p1Exitcode}");
                Environment.Exit(p1Exitcode);
                return;
            }

            // Step 2: Warp the image using GCPs (Rectification)
            var gdalWarpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets") + "\\gdalwarp";
            // "-r near" selects nearest-neighbour resampling, and "-tps" selects a thin plate
            // spline transform fitted to the GCPs.
            int p2Exitcode = RunGdalCommand(gdalWarpPath, "-r near -tps \"" + outputWithGcp + "\" \"" + outputRectified + "\"");

            if (p2Exitcode != 0)
            {
                Console.Error.WriteLine($"gdalwarp failed with exit code {p2Exitcode}");
                Environment.Exit(p2Exitcode);
                return;
            }

            Console.WriteLine("Processing complete. Output saved to: " + outputRectified);

            try
            {
                // Set DPI and apply transformations to the final image
                Bitmap image;
                // Image.FromFile keeps the file locked, so the pixels are copied into a new Bitmap
                // and the original is disposed before saving back to the same path.
                using (var original = Image.FromFile(outputRectified))
                {
                    image = new Bitmap(original);
                }

                using (image)
                {
                    image.SetResolution(400, 400);
                    image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    // JPEG data is written whatever extension outputRectified has.
                    image.Save(outputRectified, System.Drawing.Imaging.ImageFormat.Jpeg);
                }

                // Cleanup temporary GCP file
                File.Delete(outputWithGcp);
            }
            catch (Exception ex)
            {
                // When post-processing fails, the _with_gcp file is left in place, because its
                // deletion runs only after a successful save.
                Console.Error.WriteLine("Error:" + ex.Message);
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Executes GDAL commands via the command line.
        /// </summary>
        /// <param name="command">Path to GDAL executable</param>
        /// <param name="arguments">Command arguments</param>
        /// <returns>Process exit code</returns>
        private static int RunGdalCommand(string command, string arguments)
        {
            try
            {
                string assetsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Assets");
                // Set on the current process so the child, started without the shell, inherits it.
                Environment.SetEnvironmentVariable("PROJ_LIB", assetsPath, EnvironmentVariableTarget.Process);

                var processStartInfo = new ProcessStartInfo
                {
                    FileName = command,
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };

                using (var process = Process.Start(processStartInfo))
                {
                    // Draining both pipes concurrently prevents a hang if the child fills its
                    // stderr buffer while stdout is being read.
                    var errorTask = process.StandardError.ReadToEndAsync();
                    using (var reader = process.StandardOutput)
                    {
                        // Standard error is read in the background while standard output is read.
                        Console.WriteLine(reader.ReadToEnd());
                    }

                    // Blocks until the child closes standard error.
                    string error = errorTask.Result;
                    if (!string.IsNullOrEmpty(error))
                    {
                        Console.Error.WriteLine("ERROR: " + error);
                    }

                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ERROR: " + e.Message);
                // Covers failures such as a missing executable, and Main then exits with -1.
                return -1;
            }
        }
    }
}
