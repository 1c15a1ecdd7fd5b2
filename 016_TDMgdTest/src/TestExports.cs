/*
 * Runs export and import checks against a CAD database and its rendering and export libraries.
 * Most tests build the same small drawing: a line from (1,2,3) to (4,5,6) and a green circle,
 * appended to the current space. They then pass the database to a bitmap device, the PDF exporter,
 * the 2D or 3D DWF exporters or the STL exporter. The DWF and XPS paths read files instead. The
 * export runs inside the same open transaction, before Commit. Output files go under
 * TestAux.OutputDirectory and are deleted afterwards when TestAux.isDeleteSaveFiles is set.
 * DWFExportTest makes its database the working database before calling DWFExport, which takes its
 * page layout from LayoutManager.Current. PDFExportAsincTest runs PDFDelegateTest ten times
 * concurrently through an asynchronous delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Threading;
using System.Windows.Markup;

using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Export_Import;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using System.Collections.Specialized;
using System.Windows.Xps.Packaging;


namespace TD_MgdTest
{
    /// <summary>
    /// The test methods share only the inherited helpers: CreateDatabase, Assert, PrintAllProps,
    /// GetFileForRead, SaveAs and WriteLine. They also share the output folder and the delete flag
    /// from TestAux.
    /// </summary>
    class TestExports : TestCore
    {
        /// <summary>
        /// Builds the sample drawing and renders its active layout offscreen through a bitmap
        /// device from the WinOpenGL module. It reads the resulting raster image back and checks
        /// its sizes, its palette and the images derived from it. It then writes the layout to a
        /// BMP file.
        /// </summary>
        private void BmpExportTest()
        {
            Database db = CreateDatabase(true, true);
            // The new database is registered as the host's working database before any entity is
            // created or rendered in it.
            HostApplicationServices.WorkingDatabase = db;
            using (Transaction ts = db.TransactionManager.StartTransaction())
            {
                // The current space, whether model or paper, is opened for write so that entities
                // can be appended to it.
                BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                try
                {
                    Point3d p1 = new Point3d(1, 2, 3);
                    Point3d p2 = new Point3d(4, 5, 6);

                    Line l = new Line(p1, p2);

                    // The line must keep the exact endpoints it was constructed with.
                    Assert(p1 == l.StartPoint);
                    Assert(p2 == l.EndPoint);

                    // Each coordinate grows from p1 (1,2,3) to p2 (4,5,6), so the extents' minimum
                    // lies strictly below the maximum on all three axes. A point pair sharing any
                    // coordinate would fail this strict check.
                    Assert(l.GeometricExtents.MinPoint.X < l.GeometricExtents.MaxPoint.X &&
                            l.GeometricExtents.MinPoint.Y < l.GeometricExtents.MaxPoint.Y &&
                            l.GeometricExtents.MinPoint.Z < l.GeometricExtents.MaxPoint.Z);
                    PrintAllProps(l.GeometricExtents, true);

                    ms.AppendEntity(l);

                    // Centre (10,10,0), normal +Z and radius 5 put the circle in the XY plane,
                    // spanning 5 to 15 on both X and Y. Its colour is set as pure green RGB rather
                    // than by colour index.
                    Circle ci = new Circle(new Point3d(10, 10, 0), new Vector3d(0, 0, 1), 5);
                    ci.Color = Color.FromRgb(0, 255, 0);
                    ms.AppendEntity(ci);
                    ci.Dispose();

                    l.Dispose();
                }
                finally
                {
                    // The finally block releases the block record wrapper even when an assertion
                    // above throws.
                    if (ms != null)
                        ms.Dispose();
                }

                // The cast assumes the named module is a graphics module. The using block keeps
                // the module loaded until the device created from it has been disposed.
                using (GsModule mod = (GsModule)SystemObjects.DynamicLinker.LoadModule("WinOpenGL.txv", false, true))
                {
                    // A bitmap device renders into an in-memory raster rather than into a window.
                    using (Device pDevice = mod.CreateBitmapDevice())
                    {
                        using (Dictionary devProperties = pDevice.Properties)
                        {
                            // Eight bits per pixel gives an indexed image with a palette; the
                            // palette-size check further down depends on that.
                            devProperties.AtPut("BitPerPixel", new RxVariant(8));
                        }
                        // The context binds the device to this database. The background is grey
                        // 100,100,100 with alpha 0.
                        ContextForDbDatabase ctx = new ContextForDbDatabase(db);
                        ctx.PaletteBackground = System.Drawing.Color.FromArgb(0, 100, 100, 100);

                        // Creates views on the device for the database's active layout. It returns
                        // a helper that wraps the device, and all later sizing, palette and update
                        // calls go through that helper.
                        LayoutHelperDevice layh = LayoutHelperDevice.SetupActiveLayoutViews(pDevice, ctx);
                        layh.SetLogicalPalette(Device.LightPalette);

                        // The 1000 by 1000 output rectangle fixes the raster's pixel size, so the
                        // 100 by 100 crop below stays inside it.
                        System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, 1000, 1000);
                        layh.OnSize(rect);

                        // Plot generation is switched on before Update, so the render that follows
                        // uses it.
                        ctx.SetPlotGeneration(true);
                        layh.BackgroundColor = System.Drawing.Color.FromArgb(0, 100, 100, 100);
                        // Update draws the layout; it comes after OnSize and the palette and
                        // background settings so that the raster reflects them.
                        layh.Update();

                        GIRasterImage raster;
                        // The property dictionary is fetched again because the first wrapper was
                        // disposed after setting BitPerPixel.
                        using (Dictionary ddProperties = pDevice.Properties)
                        {
                            // Round-trip check: the flag is written as true and read back as true,
                            // then written as false and read back as false. Each read wraps the
                            // returned RXObject in an RxVariant to get at its Boolean.
                            ddProperties.AtPut("DoubleBufferEnabled", new RxVariant(true));
                            RXObject v = ddProperties.At("DoubleBufferEnabled");
                            RxVariant vt = new RxVariant(v);

                            Assert(vt.Boolean == true);

                            ddProperties.AtPut("DoubleBufferEnabled", new RxVariant(false));
                            RXObject v2 = ddProperties.At("DoubleBufferEnabled");
                            vt = new RxVariant(v2);
                            Assert(vt.Boolean == false);

                            RxVariant vt1 = new RxVariant(v2.UnmanagedObject);

                            ddProperties.At("RasterImage");

                            RxVariant vt2 = new RxVariant(v);
                            // The rendered image is read from the device's RasterImage property.
                            // It stays in use after the dictionary wrapper is disposed, and is
                            // disposed itself further down before the BMP export.
                            raster = (GIRasterImage)ddProperties.At("RasterImage");

                        }
                        uint width = raster.PixelWidth;
                        uint hight = raster.PixelHeight;
                        uint depth = raster.ColorDepth;
                        uint sz_col = raster.NumColors;
                        ulong linesz = raster.ScanLineSize;
                        ulong scLA = raster.ScanLinesAlignment;
                        uint trasp = raster.TransparentColor;
                        int palsz = raster.PaletteDataSize;
                        var iImgT = raster.ImgTransparencyMode;

                        // Each palette entry takes 4 bytes of palette data. For example, 256
                        // colours must come with 1024 bytes, and 1024 / 4 = 256.
                        Assert((ulong)sz_col == (ulong)palsz / (ulong)4);

                        double dpix = 0;
                        double dpiy = 0;

                        raster.DefaultResolution(dpix, dpiy);
                        var imSrc = raster.imageSource;

                        var px = raster.pixelFormat();

                        // The result is required to be exactly one scan line long, that is
                        // ScanLineSize bytes.
                        byte[] scL = raster.ScanLines(1, 1);

                        Assert(scL.Length == (int)raster.ScanLineSize);

                        var scL2 = raster.ScanLines();

                        // ChangeTransparencyMode, Crop and Convert each return a new image object.
                        // These are disposed separately from the source raster, in reverse order
                        // of creation.
                        GIRasterImage rast1 = raster.ChangeTransparencyMode(TransparencyMode.Transparency8Bit);

                        // BMP rows are padded to a multiple of 4 bytes. At width 1000, depth 8
                        // gives 1000 bytes (already a multiple of 4) and depth 24 gives 3000. At
                        // width 1001 and depth 8, the 1001 bytes round up to 1004.
                        uint NextLinesz = GIRasterImage.CalcBMPScanLineSize(width, depth);

                        // The crop starts at the top-left origin; the two asserts below confirm it
                        // produced exactly 100 by 100 pixels.
                        GIRasterImage rast2 = raster.Crop(0, 0, 100, 100);

                        Assert(rast2.PixelWidth == 100);
                        Assert(rast2.PixelHeight == 100);

                        GIRasterImage rast3 = raster.Convert(true);

                        byte[] pal2 = raster.PaletteData();

                        rast3.Dispose(); rast3 = null;
                        rast2.Dispose(); rast2 = null;
                        rast1.Dispose(); rast1 = null;

                        raster.Dispose();
                        raster = null;
                        // The bitmap is written from the layout helper, which is still alive at
                        // this point; the helper and the context are disposed only afterwards.
                        Teigha.Export_Import.Export_Import.ExportBitmap(layh, TestAux.OutputDirectory + "BMPExpotr_test.bmp");
                        layh.Dispose(); layh = null;

                        ctx.Dispose(); ctx = null;

                        if (TestAux.isDeleteSaveFiles)
                        {
                            File.Delete(TestAux.OutputDirectory + "BMPExpotr_test.bmp");
                        }
                    }
                }

                // The commit comes after rendering, so the entire render and export run inside the
                // open transaction.
                ts.Commit();
            }

        }
        /// <summary>
        /// Builds the sample drawing and exports it to two PDF files through a single parameter
        /// object. The first file uses hidden-line removal and PDF 1.5; the second turns
        /// hidden-line removal off and uses PDF 1.4.
        /// </summary>
        private void PDFExportTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction ts = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Point3d p1 = new Point3d(1, 2, 3);
                        Point3d p2 = new Point3d(4, 5, 6);

                        Line l = new Line(p1, p2);

                        Assert(p1 == l.StartPoint);
                        Assert(p2 == l.EndPoint);

                        Assert(l.GeometricExtents.MinPoint.X < l.GeometricExtents.MaxPoint.X &&
                                l.GeometricExtents.MinPoint.Y < l.GeometricExtents.MaxPoint.Y &&
                                l.GeometricExtents.MinPoint.Z < l.GeometricExtents.MaxPoint.Z);
                        PrintAllProps(l.GeometricExtents, true);

                        ms.AppendEntity(l);

                        Circle ci = new Circle(new Point3d(10, 10, 0), new Vector3d(0, 0, 1), 5);
                        ci.Color = Color.FromRgb(0, 255, 0);
                        ms.AppendEntity(ci);
                        l.Dispose();
                    }
                    finally
                    {
                        if (ms != null)
                            ms.Dispose();
                    }
                    // The same parameter instance serves both exports. Everything set for the
                    // first file carries over to the second, apart from the three properties
                    // reassigned there.
                    using (mPDFExportParams pdfParams = new mPDFExportParams())
                    {

                        pdfParams.Database = db;
                        // CreateAlways truncates or replaces any existing file at this path. The
                        // using block closes the file after ExportPDF returns.
                        using (FileStreamBuf strBuf = new FileStreamBuf(TestAux.OutputDirectory + @"TD_NET__PDFExport_test.pdf", false, FileShareMode.DenyNo, FileCreationDisposition.CreateAlways))
                        {
                            pdfParams.OutputStream = strBuf;
                            // The flags combine three options: export the background colour,
                            // export only visible content, and export all layouts.
                            pdfParams.Flags = (PDFExportFlags.kExportBgColor | PDFExportFlags.kExportVisibleOnly | PDFExportFlags.kExportAllLayouts);

                            pdfParams.Title = "Title PDFExport test";
                            pdfParams.Author = "Author PDFExport test";
                            pdfParams.Subject = "Subject PDFExport test";
                            pdfParams.Keywords = "Keywords PDFExport test";
                            pdfParams.Creator = "Creator PDFExport test";
                            pdfParams.Producer = "Producer PDFExport test";

                            // The six metadata strings must read back exactly as they were
                            // assigned.
                            Assert(pdfParams.Title == "Title PDFExport test");
                            Assert(pdfParams.Author == "Author PDFExport test");
                            Assert(pdfParams.Subject == "Subject PDFExport test");
                            Assert(pdfParams.Keywords == "Keywords PDFExport test");
                            Assert(pdfParams.Creator == "Creator PDFExport test");
                            Assert(pdfParams.Producer == "Producer PDFExport test");

                            // Hidden-line removal is on for the first file only.
                            pdfParams.UseHLR = true;

                            // Page streams are Flate-compressed and also ASCII-hex encoded.
                            pdfParams.FlateCompression = true;
                            pdfParams.ASCIIHEXEncodeStream = true;

                            pdfParams.Versions = PDFExportVersions.kVer_1_5;

                            // The layout list is left empty.
                            StringCollection lst = new StringCollection();
                            pdfParams.Layouts = lst;

                            pdfParams.BackgroundColor = System.Drawing.Color.FromArgb(255, 0, 200, 200);
                            // The palette has 255 entries: entry 0 is white and entries 1 to 254
                            // are black, all with alpha 0.
                            System.Drawing.Color[] tempColors = new System.Drawing.Color[255];
                            tempColors[0] = System.Drawing.Color.FromArgb(0, 255, 255, 255);
                            for (int i = 1; i <= 254; ++i)
                                tempColors[i] = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                            pdfParams.Palette = tempColors;

                            // Math.Max ensures at least one page settings object is supplied. With
                            // the empty layout list above, Count is 0, so exactly one default
                            // PageParams is added.
                            int psLayCount = Math.Max(1, lst.Count);
                            PageParamsCollection pgcoll = new PageParamsCollection();
                            for (int i = 0; i < psLayCount; i++)
                            {
                                PageParams pp = new PageParams();
                                pgcoll.Add(pp);
                            }
                            pdfParams.PageParams = pgcoll;
                            Teigha.Export_Import.Export_Import.ExportPDF(pdfParams);
                        }
                        // The second file reuses every earlier setting, including the palette,
                        // page parameters and metadata.
                        using (FileStreamBuf strBuf = new FileStreamBuf(TestAux.OutputDirectory + @"TD_NET__PDFExport_test_pallete.pdf", false, FileShareMode.DenyNo, FileCreationDisposition.CreateAlways))
                        {
                            pdfParams.OutputStream = strBuf;
                            pdfParams.UseHLR = false;
                            pdfParams.Versions = PDFExportVersions.kVer_1_4;
                            Teigha.Export_Import.Export_Import.ExportPDF(pdfParams);
                        }

                    }

                    ts.Commit();

                }
                // Deletion happens after the transaction has closed but while the database is
                // still open.
                if (TestAux.isDeleteSaveFiles)
                {
                    WriteLine("Remove PDF files");
                    File.Delete(TestAux.OutputDirectory + @"TD_NET__PDFExport_test.pdf");
                    File.Delete(TestAux.OutputDirectory + @"TD_NET__PDFExport_test_pallete.pdf");
                }
            }
        }
        /// <summary>
        /// Exports db to a single-page DWF version 6.0 file whose page carries text metadata and
        /// thumbnail and preview image settings. It then checks that the parameter values read
        /// back, sets a 500 by 500 size, a password and a custom palette, and exports a second
        /// file. The page layout comes from LayoutManager.Current rather than from db;
        /// DWFExportTest makes db the working database before calling this method.
        /// </summary>
        static internal void DWFExport(Database db)
        {
            using (mDwfExportParams dwfParams = new mDwfExportParams())
            {
                dwfParams.Database = db;
                dwfParams.FileName = TestAux.OutputDirectory + @"testDWFExport.dwf";

                dwfParams.BackgroundColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
                dwfParams.InkedArea = false;
                dwfParams.ColorMapOptimize = false;
                dwfParams.ExportInvisibleText = true;

                // The collection receives exactly one page below, matching the single-sheet
                // format.
                DwfPageDataCollection DwfPDCollection = new DwfPageDataCollection();
                dwfParams.Format = DwfFormat.kSingle;
                // The later assertion casts this version to int and expects 600.
                dwfParams.Version = Teigha.Export_Import.DwfVersion.kVersion_600;

                DWFPageData dwf_PD = new DWFPageData();

                dwf_PD.Layout = LayoutManager.Current.CurrentLayout;
                dwf_PD.PageAuthor = "Test Author";
                dwf_PD.PageTitle = "the_2d_layout";
                dwf_PD.PageCompany = "QUALENIX";
                dwf_PD.PageComments = " this is a my test";
                dwf_PD.PageReviewers = "it's me";
                dwf_PD.PageKeywords = "Keyword";
                dwf_PD.PageDescription = " look at a result";
                dwf_PD.PageCopyright = "today";

                // String.Format with no arguments returns the path unchanged, but throws
                // FormatException if the output directory contains a brace. This is the same BMP
                // path that BmpExportTest writes.
                string Bmpth = String.Format(TestAux.OutputDirectory + @"BMPExpotr_test.bmp");
                //// Out image
                using (DWFImageResource imres = dwf_PD.Thumbnail)
                {
                    imres.FileName = Bmpth;
                    imres.ColorDepth = 256;
                    imres.Width = 1020;
                    imres.Height = 610;
                }

                string Bmpthr = String.Format(TestAux.OutputDirectory + @"BMPExpotr_test.bmp");
                //// Out image
                using (DWFImageResource imres = dwf_PD.Preview)
                {
                    imres.FileName = Bmpthr;
                    imres.ColorDepth = 256;
                    imres.Width = 1020;
                    imres.Height = 610;
                }

                List<string> fonts = new List<string>();
                fonts.Add("arial.ttf");
                // dwf_PD.Fonts = fonts;  (DWFPageData.Fonts has no setter: the page's font list is native, filled by the exporter)

                DwfPDCollection.Add(dwf_PD);
                dwfParams.PageData = DwfPDCollection;
                Teigha.Export_Import.Export_Import.ExportDwf(dwfParams);

                // The file is deleted before the assertions; they check the parameter object, not
                // the exported file.
                if (TestAux.isDeleteSaveFiles)
                {
                    File.Delete(TestAux.OutputDirectory + @"testDWFExport.dwf");
                }
                TestAux.Assert(dwfParams.ExportInvisibleText);
                TestAux.Assert(!dwfParams.ColorMapOptimize);
                TestAux.Assert(!dwfParams.InkedArea);
                TestAux.Assert(dwfParams.BackgroundColor == System.Drawing.Color.FromArgb(0, 240, 240, 240));
                // The enum value is compared numerically, so kVersion_600 must equal 600.
                TestAux.Assert((int)dwfParams.Version == 600);

                TestAux.Assert(dwfParams.Format == Teigha.Export_Import.DwfFormat.kSingle);

                // Each of these properties is checked by reading it back immediately after it is
                // assigned.
                dwfParams.Publisher = "Teigha®.NET for .dwg files";

                TestAux.Assert(dwfParams.Publisher == "Teigha®.NET for .dwg files");

                dwfParams.WideComments = "test for DWFExport";

                TestAux.Assert(dwfParams.WideComments == "test for DWFExport");

                dwfParams.UseHLR = true;

                TestAux.Assert(dwfParams.UseHLR);

                // The 500 by 500 size applies to the second export only.
                dwfParams.Ysize = 500;
                dwfParams.Xsize = 500;
                dwfParams.FileName = TestAux.OutputDirectory + @"testDWFExport_ps0.dwf";

                TestAux.Assert(dwfParams.FileName == TestAux.OutputDirectory + @"testDWFExport_ps0.dwf");

                dwfParams.SourceProductName = "111";

                TestAux.Assert(dwfParams.SourceProductName == "111");

                dwfParams.Password = "0";

                TestAux.Assert(dwfParams.Password == "0");

                // The palette follows the same pattern as in the PDF test: 255 entries, white at 0
                // and black from 1 to 254.
                System.Drawing.Color[] pal = new System.Drawing.Color[255];
                /****************************** Setting up a custom palette ********************************/
                pal[0] = System.Drawing.Color.FromArgb(0, 255, 255, 255);
                for (int i = 1; i <= 254; ++i)
                    pal[i] = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                dwfParams.Palette = pal;

                // The second export writes to the _ps0 file name with the size, password and
                // palette set above.
                Teigha.Export_Import.Export_Import.ExportDwf(dwfParams);

                if (TestAux.isDeleteSaveFiles)
                {
                    File.Delete(TestAux.OutputDirectory + @"testDWFExport_ps0.dwf");
                }
                dwfParams.FileName = TestAux.OutputDirectory + @"testDWFExport_ps1.dwf";
                dwfParams.ExportInvisibleLayers = true;
                dwfParams.ForceInitialViewToExtents = true;
                dwfParams.SkipLayerInfo = true;
                dwfParams.SkipNamedViewsInfo = true;
                dwfParams.RGBToJpeg = true;
                dwfParams.MaxRasterResolution = 20;

                dwfParams.MaxPointsInPolygon = 200;
            }
        }
        /// <summary>
        /// Reads a DWG file from the output directory when one is named and exists; otherwise
        /// builds the sample drawing. Either way, it exports the result through DWFExport.
        /// </summary>
        private void DWFExportTest(string fileForRead)
        {
            Database db;
            string flnm = TestAux.OutputDirectory + fileForRead;
            // The file is read only when the name has more than one character and OutputDirectory
            // plus that name exists. An empty or one-character name always leads to the built
            // drawing.
            if (fileForRead.Length > 1 && File.Exists(flnm))
            {
                db = CreateDatabase(false, false);
                db.ReadDwgFile(flnm, FileShare.Read, false, "");
            }
            else
            {
                db = CreateDatabase(true, true);
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Point3d p1 = new Point3d(1, 2, 3);
                        Point3d p2 = new Point3d(4, 5, 6);

                        Line l = new Line(p1, p2);

                        Assert(p1 == l.StartPoint);
                        Assert(p2 == l.EndPoint);
                        Assert(l.GeometricExtents.MinPoint.X < l.GeometricExtents.MaxPoint.X &&
                                l.GeometricExtents.MinPoint.Y < l.GeometricExtents.MaxPoint.Y &&
                                l.GeometricExtents.MinPoint.Z < l.GeometricExtents.MaxPoint.Z);
                        PrintAllProps(l.GeometricExtents, true);

                        ms.AppendEntity(l);

                        Circle ci = new Circle(new Point3d(10, 10, 0), new Vector3d(0, 0, 1), 5);
                        ci.Color = Teigha.Colors.Color.FromRgb(0, 255, 0);
                        ms.AppendEntity(ci);
                        l.Dispose();
                    }
                    finally
                    {
                        if (ms != null)
                            ms.Dispose();
                    }
                    // The built drawing is committed before DWFExport runs, so the export sees it
                    // outside any transaction.
                    tr.Commit();
                }
            }

            // Set after both branches, so a file read from disk also becomes the working database
            // before DWFExport uses the current layout.
            HostApplicationServices.WorkingDatabase = db;

            DWFExport(db);
        }
        /// <summary>
        /// Builds the sample drawing and publishes it as a 3D DWF with a blue background, the
        /// white-then-black palette and a 300 by 300 size. It also gives the file a thumbnail
        /// resource pointing at a JPG path.
        /// </summary>
        private void DWF3dExportTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction ts = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Point3d p1 = new Point3d(1, 2, 3);
                        Point3d p2 = new Point3d(4, 5, 6);

                        Line l = new Line(p1, p2);

                        Assert(p1 == l.StartPoint);
                        Assert(p2 == l.EndPoint);
                        Assert(l.GeometricExtents.MinPoint.X < l.GeometricExtents.MaxPoint.X &&
                                l.GeometricExtents.MinPoint.Y < l.GeometricExtents.MaxPoint.Y &&
                                l.GeometricExtents.MinPoint.Z < l.GeometricExtents.MaxPoint.Z);
                        PrintAllProps(l.GeometricExtents, true);

                        ms.AppendEntity(l);

                        Circle ci = new Circle(new Point3d(10, 10, 0), new Vector3d(0, 0, 1), 5);
                        ci.Color = Color.FromRgb(0, 255, 0);
                        ms.AppendEntity(ci);
                        l.Dispose();
                    }
                    finally
                    {
                        if (ms != null)
                            ms.Dispose();
                    }
                    using (mDwf3dExportParams dwfParams = new mDwf3dExportParams())
                    {
                        dwfParams.Database = db;
                        dwfParams.FileName = TestAux.OutputDirectory + @"TD_NET__DWF3dPublish_test.dwf";
                        // Alpha 255 with blue 200 gives an opaque dark blue background.
                        dwfParams.BackgroundColor = System.Drawing.Color.FromArgb(255, 0, 0, 200);
                        System.Drawing.Color[] pal = new System.Drawing.Color[255];
                        /****************************** Setting up a custom palette ********************************/
                        pal[0] = System.Drawing.Color.FromArgb(0, 255, 255, 255);
                        for (int i = 1; i <= 254; ++i)   
                            pal[i] = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                        dwfParams.Palette = pal; 
                        // Title settings
                        dwfParams.Title = "Teigha .NET Dwf3dExport";

                        Assert(dwfParams.Title == "Teigha .NET Dwf3dExport");

                        dwfParams.Xsize = 300;
                        dwfParams.Ysize = 300;

                        // As in DWFExport, this format call leaves the path unchanged unless the
                        // directory contains a brace.
                        string Bmpth = String.Format(TestAux.OutputDirectory + @"test_DWFExpotr.JPG");

                        //// Out image
                        using (DWFImageResource imres = dwfParams.Thumbnail)
                        {
                            imres.FileName = Bmpth;
                            imres.ColorDepth = 256;
                            imres.Width = 1020;
                            imres.Height = 610;
                        }

                        // Publish3d runs inside the transaction, after the entities are appended
                        // and before the commit.
                        Teigha.Export_Import.Export_Import.Publish3d(dwfParams);
                    }
                    ts.Commit();
                }
            }
        }
        /// <summary>
        /// Creates a sphere solid in the current space and exports that single solid to an STL
        /// file. The check is that the exporter returns ErrorStatus.OK.
        /// </summary>
        private void STLExportTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                // The working database is set before the solid is created.
                HostApplicationServices.WorkingDatabase = db;
                TransactionManager tM = db.TransactionManager;
                using (Transaction tr = tM.StartTransaction())
                {
                    BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        // Create a new Solid3d body
                        Solid3d solid = new Solid3d();
                        // CreateSphere gives the empty Solid3d a sphere body of radius 5.
                        solid.CreateSphere(5);

                        // and add it to the current space
                        ms.AppendEntity(solid);
                        // Registers the new solid with the transaction so that its lifetime is
                        // tied to the transaction.
                        tM.AddNewlyCreatedDBObject(solid, true);

                        string name = TestAux.OutputDirectory + "STLExport.stl";
                        // Only this solid is exported, not the whole database. The result is
                        // returned as a status code rather than thrown, and the next line checks
                        // it.
                        ErrorStatus es = Teigha.Export_Import.Export_Import.ExportSTL(solid, name, true, 0.00001);

                        Assert(es == ErrorStatus.OK);
                    }
                    finally
                    {
                        if (ms != null)
                            ms.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Imports Hole.dwf, found through GetFileForRead with a *.dwf pattern, into a fresh
        /// database, then saves that database with a DWFImport_ prefix.
        /// </summary>
        private void DWFImportTest(string fileForRead)
        {
            string fileImport = GetFileForRead("Hole.dwf", "*.dwf");
            using (Database db = CreateDatabase(true, true))
            {
                using (FileStreamBuf ifcStrBuf = new FileStreamBuf(fileImport))
                {
                    using (DWFImport dwfImporter = new DWFImport())
                    {
                        using (Teigha.Runtime.Dictionary dict = dwfImporter.Properties)
                        {
                            // Each importer property is set only when the importer's dictionary
                            // already contains that key.
                            if (dict.Contains("Database"))
                                dict.AtPut("Database", db);
                            if (dict.Contains("Stream"))
                                dict.AtPut("Stream", ifcStrBuf);
                        }
                        // Import runs while the input stream is still open inside its using block.
                        dwfImporter.Import();
                    }
                }
                // The save happens after the importer and the stream have been released.
                SaveAs(db, "DWFImport_");
            }
        }
        /// <summary>
        /// The out parameter lets EndInvoke hand back the thread id chosen by the asynchronous
        /// call.
        /// </summary>
        public delegate void AsyncMethodCaller(string fileForRead, out int threadId);
        /// <summary>
        /// Opens one DWG file and exports it to a PDF named after it, recording the managed thread
        /// id it runs on. Each call creates its own database, parameters and output stream, so
        /// concurrent calls share only the output folder.
        /// </summary>
        private void PDFDelegateTest(string fileForRead, out int threadId)
        {
            // The id is assigned first so that both log lines and the caller's EndInvoke report
            // the thread that did the work.
            threadId = Thread.CurrentThread.ManagedThreadId;
            WriteLine("threadId - {0} started", threadId);
            string fileToOpen = GetFileForRead(fileForRead, "*.dwg");
            using (Database db = new Database(false, false))
            {
                // The file is opened in a mode that lets other readers share it.
                db.ReadDwgFile(fileToOpen, FileOpenMode.OpenForReadAndAllShare, false, "", false);
                using (mPDFExportParams pdfParams = new mPDFExportParams())
                {

                    pdfParams.Database = db;
                    // Remove drops the last four characters, so "PdfTest3.dwg" becomes
                    // "PdfTest3.pdf" in the output directory. A name shorter than four characters
                    // throws ArgumentOutOfRangeException here.
                    using (FileStreamBuf strBuf = new FileStreamBuf(TestAux.OutputDirectory + fileForRead.Remove(fileForRead.Length - 4) + ".pdf", false, FileShareMode.DenyNo, FileCreationDisposition.CreateAlways))
                    {
                        pdfParams.OutputStream = strBuf;
                        pdfParams.Flags = (PDFExportFlags.kExportBgColor | PDFExportFlags.kExportVisibleOnly | PDFExportFlags.kExportAllLayouts);

                        pdfParams.Title = "Title PDFExport test";
                        pdfParams.Author = "Author PDFExport test";
                        pdfParams.Subject = "Subject PDFExport test";
                        pdfParams.Keywords = "Keywords PDFExport test";
                        pdfParams.Creator = "Creator PDFExport test";
                        pdfParams.Producer = "Producer PDFExport test";

                        Assert(pdfParams.Title == "Title PDFExport test");
                        Assert(pdfParams.Author == "Author PDFExport test");
                        Assert(pdfParams.Subject == "Subject PDFExport test");
                        Assert(pdfParams.Keywords == "Keywords PDFExport test");
                        Assert(pdfParams.Creator == "Creator PDFExport test");
                        Assert(pdfParams.Producer == "Producer PDFExport test");

                        pdfParams.UseHLR = true;

                        pdfParams.FlateCompression = true;
                        pdfParams.ASCIIHEXEncodeStream = true;

                        pdfParams.Versions = PDFExportVersions.kVer_1_5;

                        StringCollection lst = new StringCollection();
                        pdfParams.Layouts = lst;

                        pdfParams.BackgroundColor = System.Drawing.Color.FromArgb(255, 0, 200, 200);
                        System.Drawing.Color[] tempColors = new System.Drawing.Color[255];
                        tempColors[0] = System.Drawing.Color.FromArgb(0, 255, 255, 255);
                        for (int i = 1; i <= 254; ++i)
                            tempColors[i] = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                        pdfParams.Palette = tempColors;

                        // With the empty layout list this adds exactly one default page settings
                        // object, as in PDFExportTest.
                        int psLayCount = Math.Max(1, lst.Count);
                        PageParamsCollection pgcoll = new PageParamsCollection();
                        for (int i = 0; i < psLayCount; i++)
                        {
                            PageParams pp = new PageParams();
                            pgcoll.Add(pp);
                        }
                        pdfParams.PageParams = pgcoll;
                        Teigha.Export_Import.Export_Import.ExportPDF(pdfParams);
                        WriteLine("threadId - {0} finished", threadId);
                    }
                }
            }
        }
        /// <summary>
        /// Unloads the SpaModeler application, then starts ten PDF exports at once on thread-pool
        /// threads through the delegate and waits for all of them to finish.
        /// </summary>
        private void PDFExportAsincTest()
        {
            SystemObjects.DynamicLinker.UnloadApp("SpaModeler", false);
            // Both arrays have 11 slots because the loops run i from 1 to 10. The calls therefore
            // go to PdfTest1.dwg through PdfTest10.dwg.
            int[] thrd = new int[11];
            IAsyncResult[] ar = new IAsyncResult[11];
            AsyncMethodCaller caller = new AsyncMethodCaller(PDFDelegateTest);
            for (int i = 1; i < 11; ++i)
            {
                // BeginInvoke queues the call and returns at once. The out argument is not filled
                // here; the thread id arrives only through EndInvoke.
                ar[i] = caller.BeginInvoke("PdfTest" + i.ToString() + ".dwg", out thrd[i], null, null);
            }
            System.Threading.Thread.Sleep(1000);
           
            // EndInvoke blocks until its call has finished and rethrows any exception that call
            // raised, so a failing export surfaces here.
            for (int i = 1; i < 11; ++i)
            {
                caller.EndInvoke(out thrd[i], ar[i]);
            }
        }
        /// <summary>
        /// Opens three XPS-format files in turn and builds an XPS document over each one. The loop
        /// index is passed along so that each package gets its own store URI.
        /// </summary>
        public void XpsDocument_Test()
        {
            string[] files = new string[] { GetFileForRead("XpsCommonDocument.xps"), GetFileForRead("colorwhExportedByQualenixMgdApp.dwfx"), GetFileForRead("MH1-FAS-0900-04-CExportedByQualenixMgdApp.dwfx") };
            for (int i = 0; i < files.Length; ++i)
            {
                using (Stream stm = File.Open(files[i], FileMode.Open))
                {
                    this.RenderXpsStream(stm, i);
                }
            }
        }
        /// <summary>
        /// Opens the stream as a package, registers it in the process-wide PackageStore under a
        /// memorystream URI and builds an XpsDocument on that URI. It then loads the document's
        /// fixed document sequence. A null stream returns at once without doing anything.
        /// </summary>
        private void RenderXpsStream(Stream stream, int num)
        {
            if (stream == null)
            {
                return;
            }
            // Create a memory-resident Package
            using (Package package = Package.Open(stream))
            {

                // Take the package and add it to the System.IO.Packaging.PackageStore
                string packageUri = "memorystream://XpsElement_" + num.ToString();

                // num keeps the URI different for each file in the loop; PackageStore.AddPackage
                // rejects a URI that is already registered.
                PackageStore.AddPackage(new Uri(packageUri), package);

                // Create the XpsDocument
                using (XpsDocument xpsdesignDoc = new XpsDocument(package, System.IO.Packaging.CompressionOption.Maximum, packageUri))
                {
                    // Loading the fixed document sequence makes the document read its own
                    // structure.
                    xpsdesignDoc.GetFixedDocumentSequence();
                }
            }
        }
    }
}
