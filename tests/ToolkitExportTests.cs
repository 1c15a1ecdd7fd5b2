/*
 * Checks that the PDF and DWF export parameter objects keep what is written to them and enforce
 * their own limits, and that a layer filter's nested collection behaves as an ordered list. Each
 * test builds its object fresh, writes properties in a set order, then asserts, so several checks
 * depend on that order, such as whether an image DPI is set before or after the vector DPI. The
 * parameter objects are disposable and live inside using blocks; the page data and layer filters
 * are not disposed.
 */
using System.Collections;
using System.Drawing;
using System.Linq;
using Teigha.Export_Import;
using Teigha.LayerManager;
using Xunit;

namespace Tests
{
    /// <summary>015's export parameter and layer-filter classes, built into the toolkit stand-in, used as their callers use them.</summary>
    public class ToolkitExportTests
    {
        [Fact]
        public void PdfParamsKeepTheirFlagsAndDocumentFields()
        {
            using (var p = new mPDFExportParams())
            {
                // Only three bits are assigned here, yet the expected Flags carry four, because
                // setting UseHLR below is expected to add the kUseHLR bit to Flags.
                p.Flags = PDFExportFlags.kExportBgColor | PDFExportFlags.kExportVisibleOnly | PDFExportFlags.kExportAllLayouts;
                p.Title = "Title PDFExport test";
                p.Producer = "Producer PDFExport test";
                p.UseHLR = true;
                p.ASCIIHEXEncodeStream = true;
                // Turning ASCIIHEXEncodeStream on and then off must leave no bit behind in Flags.
                p.ASCIIHEXEncodeStream = false;
                p.Versions = PDFExportVersions.kVer_1_5;
                p.BackgroundColor = Color.FromArgb(255, 0, 200, 200);

                Assert.Equal(PDFExportFlags.kExportBgColor | PDFExportFlags.kExportVisibleOnly | PDFExportFlags.kExportAllLayouts | PDFExportFlags.kUseHLR, p.Flags);
                Assert.True(p.UseHLR);
                Assert.False(p.ASCIIHEXEncodeStream);
                Assert.Equal("Title PDFExport test", p.Title);
                Assert.Equal("Producer PDFExport test", p.Producer);
                // Author is never written, so an unset string is expected to read back as empty,
                // not null.
                Assert.Equal("", p.Author);
                Assert.Equal(PDFExportVersions.kVer_1_5, p.Versions);
                Assert.Equal(Color.FromArgb(255, 0, 200, 200), p.BackgroundColor);
            }
        }

        [Fact]
        public void PdfImageDpiStaysWithinTheVectorDpiAndQualityIsClamped()
        {
            using (var p = new mPDFExportParams())
            {
                // Under the starting vector DPI, the 800 asked for is expected to be cut to 400,
                // since an image DPI may not exceed the vector DPI.
                p.colorImagesDPI = 800;
                Assert.Equal(400u, p.colorImagesDPI);
                p.vectorDPI = 1200;
                // Once the vector DPI is 1200, the same 800 is accepted.
                p.colorImagesDPI = 800;
                // Lowering the vector DPI to 50 would put it under the 800 image DPI; the test
                // expects that write to be refused, leaving 1200 and 800 as they were.
                p.vectorDPI = 50;
                Assert.Equal(1200u, p.vectorDPI);
                Assert.Equal(800u, p.colorImagesDPI);
                // A quality above 100 is expected to be clamped to 100, not refused.
                p.DCTQuality = 150;
                Assert.Equal(100u, p.DCTQuality);
            }
        }

        [Fact]
        public void PdfPrcCompressionSettingsKeepEachOther()
        {
            using (var p = new mPDFExportParams())
            {
                p.UsePrcTessellationCompression = true;
                // Setting a Brep compression level is expected to switch UsePrcBrepCompression on
                // by itself.
                p.PrcBrepCompressionLevel = (PRCCompressionLevel)2;
                Assert.True(p.UsePrcBrepCompression);
                Assert.True(p.UsePrcTessellationCompression);
                Assert.Equal((PRCCompressionLevel)2, p.PrcBrepCompressionLevel);

                // Switching Brep compression off must leave tessellation compression on, as the
                // two are expected to be independent.
                p.UsePrcBrepCompression = false;
                Assert.False(p.UsePrcBrepCompression);
                Assert.True(p.UsePrcTessellationCompression);
            }
        }

        [Fact]
        public void DwfParamsKeepTheirFlagsValuesAndStrings()
        {
            using (var p = new mDwfExportParams())
            {
                p.FileName = "testDWFExport.dwf";
                p.BackgroundColor = Color.FromArgb(0, 240, 240, 240);
                p.InkedArea = false;
                p.ColorMapOptimize = true;
                p.ExportInvisibleText = true;
                p.UseHLR = true;
                p.Format = DwfFormat.kSingle;
                p.Version = DwfVersion.kVersion_600;
                p.Publisher = "Publisher";
                p.WideComments = "test for DWFExport";
                p.SourceProductName = "111";
                p.Password = "0";
                p.Xsize = 500;
                p.Ysize = 400;
                // The largest uint checks that the point count round-trips without being clamped.
                p.MaxPointsInPolygon = uint.MaxValue;
                p.MaxRasterResolution = 20;
                // The palette is written but never asserted, so only the assignment itself is
                // exercised.
                p.Palette = new Color[255];

                Assert.Equal("testDWFExport.dwf", p.FileName);
                Assert.Equal(Color.FromArgb(0, 240, 240, 240), p.BackgroundColor);
                Assert.False(p.InkedArea);
                Assert.True(p.ColorMapOptimize);
                Assert.True(p.ExportInvisibleText);
                // EmbedAllFonts is never set, so this checks that its default is false.
                Assert.False(p.EmbedAllFonts);
                Assert.True(p.UseHLR);
                // The version is compared by numeric value, so kVersion_600 is expected to hold
                // 600.
                Assert.Equal(600, (int)p.Version);
                Assert.Equal(DwfFormat.kSingle, p.Format);
                Assert.Equal("Publisher", p.Publisher);
                Assert.Equal("test for DWFExport", p.WideComments);
                Assert.Equal("111", p.SourceProductName);
                Assert.Equal("0", p.Password);
                Assert.Equal(500, p.Xsize);
                Assert.Equal(400, p.Ysize);
                Assert.Equal(uint.MaxValue, p.MaxPointsInPolygon);
                Assert.Equal(20, p.MaxRasterResolution);
            }
        }

        [Fact]
        public void PageImagesLiveInThePageAndAreCopiedByValue()
        {
            var page = new DWFPageData { PageAuthor = "Test Author", PageTitle = "the_2d_layout" };
            // The handle from Thumbnail is disposed at the end of this block, yet its writes must
            // still be found in the page afterwards, so it writes into the page's own image data.
            using (DWFImageResource thumbnail = page.Thumbnail)
            {
                thumbnail.FileName = "BMPExpotr_test.bmp";
                thumbnail.ColorDepth = 256;
                thumbnail.Width = 1020;
                thumbnail.Height = 610;
            }
            // Writing through the getter without keeping a handle is expected to reach the page as
            // well.
            page.Preview.Width = 5;

            Assert.Equal("BMPExpotr_test.bmp", page.Thumbnail.FileName);
            Assert.Equal(256, page.Thumbnail.ColorDepth);
            Assert.Equal(1020, page.Thumbnail.Width);
            Assert.Equal(610, page.Thumbnail.Height);
            Assert.Equal(5, page.Preview.Width);
            // Preview's ColorDepth is never written, so it reads as 0.
            Assert.Equal(0, page.Preview.ColorDepth);
            Assert.Equal("Test Author", page.PageAuthor);

            var other = new DWFPageData();
            // Assigning one page image to another copies its values: setting page.Thumbnail's
            // width to 1 afterwards leaves other.Preview at 1020.
            other.Preview = page.Thumbnail;
            page.Thumbnail.Width = 1;
            Assert.Equal("BMPExpotr_test.bmp", other.Preview.FileName);
            Assert.Equal(1020, other.Preview.Width);
            Assert.Equal(610, other.Preview.Height);
        }

        [Fact]
        public void LayerFilterCollectionHoldsAndFindsWhatIsAdded()
        {
            var root = new LayerFilter();
            LayerFilterCollection lfc = root.NestedFilters;
            // A LayerGroup is held in a LayerFilter variable, so groups and plain filters share
            // one collection.
            LayerFilter lf1 = new LayerFilter(), group = new LayerGroup(), lf3 = new LayerFilter();

            // Adding and then removing lf1 leaves the collection empty, so the later Add puts lf1
            // last, giving group, lf3, lf1.
            lfc.Add(lf1);
            lfc.Remove(lf1);
            lfc.Add(group);
            lfc.Add(lf3);
            lfc.Add(lf1);

            // NestedFilters must return the same collection each time, so adds made through lfc
            // are seen through root.
            Assert.Same(lfc, root.NestedFilters);
            Assert.Equal(3, lfc.Count);
            Assert.Same(group, lfc[0]);
            Assert.Same(lf1, lfc[2]);
            Assert.True(lfc.Contains(lf3));
            // A new filter that was never added is not found.
            Assert.False(lfc.Contains(new LayerFilter()));
            Assert.Equal(new[] { group, lf3, lf1 }, lfc.Cast<LayerFilter>());
            var copy = new object[4];
            ((ICollection)lfc).CopyTo(copy, 1);
            Assert.Equal(new object[] { null, group, lf3, lf1 }, copy);
        }
    }
}
