/*
 * Exercises the drawing-database API through a set of standalone test methods: section settings,
 * grip overrules, dynamic block conversion, NURBS surface saving, MText RTF contents and height,
 * and drawing thumbnails. Most tests follow one path: create or read a database, start a
 * transaction, open the current space for write, append entities and register them with
 * AddNewlyCreatedDBObject, commit, then write the result with SaveAs. The thumbnail tests share
 * helpers: saveThumbnail writes bitmaps to TestAux.OutputDirectory, and
 * RetainOriginalThumbnailBitmap produces the "Or", "Tmp" and "Resave" images that the retain test
 * then compares pixel by pixel with ImageCompareArray. Saved files are deleted only when
 * TestAux.isDeleteSaveFiles is set.
 */
using System;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;

namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        /// <summary>
        /// SectionSettings.Default setting can throws the exception eAccesViolation
        /// </summary>
        private void SectionSettings_10997_Test()
        {
            using (Database database = CreateDatabase(true, true))
            {
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    using (DBDictionary visualStyles = (DBDictionary)tr.GetObject(database.VisualStyleDictionaryId, OpenMode.ForRead))
                    {
                        using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            try
                            {
                                // Main scenario without any exception
                                {
                                    // A standalone SectionSettings object, not added to any
                                    // database, is created first, so defaults can be checked apart
                                    // from any Section entity.
                                    using (SectionSettings settings = new SectionSettings())
                                    {
                                        SectionType sectionType = settings.CurrentSectionType;
                                        PrintSectionSettings(settings);
                                        // The default check runs both before and after Reset, so
                                        // the test needs a fresh object to already hold defaults
                                        // and needs Reset to leave them in place.
                                        checkDefaultParams(settings);
                                        settings.Reset();
                                        checkDefaultParams(settings);
                                    }
                                }

                                // The two points lie 5 units apart on the X axis and form the
                                // section line; Vector3d.ZAxis is passed as the section's second
                                // argument.
                                Point3d p1 = new Point3d(5.0, 0, 0);
                                Point3d p2 = new Point3d(10.0, 0, 0);
                                Point3dCollection col = new Point3dCollection();
                                col.Add(p1);
                                col.Add(p2);

                                using (Section section = new Section(col, Vector3d.ZAxis))
                                {
                                    // The visual style dictionary was opened ForRead at the top;
                                    // this checks it is still not write-enabled once the section
                                    // exists.
                                    Assert(!visualStyles.IsWriteEnabled);

                                    // Show result with not defauld setting for new Section
                                    ms.AppendEntity(section);
                                    // The section is appended and registered with the transaction
                                    // before its Settings id is read and that settings object is
                                    // opened for write.
                                    tr.AddNewlyCreatedDBObject(section, true);
                                    ObjectId settingObjectId = section.Settings;
                                    using (SectionSettings settings = (SectionSettings)tr.GetObject(settingObjectId, OpenMode.ForWrite))
                                    {
                                        // Test FaceTransparency
                                        settings.SetFaceTransparency(SectionType.Section3d, SectionGeometry.ForegroundGeometry, 20);
                                        // Each setter below is paired with its getter for the
                                        // Section3d type and, where it applies,
                                        // ForegroundGeometry, and the assert checks the value
                                        // round-trips unchanged.
                                        Assert(20 == settings.FaceTransparency(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test EdgeTransparency
                                        settings.SetEdgeTransparency(SectionType.Section3d, SectionGeometry.ForegroundGeometry, 20);
                                        Assert(20 == settings.EdgeTransparency(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test IntersectionBoundary FaceTransparency
                                        settings.SetFaceTransparency(SectionType.Section3d, SectionGeometry.IntersectionBoundary, 20);
                                        // The same transparency value of 20 is used here for
                                        // IntersectionBoundary, a second geometry kind, to show
                                        // the two geometry slots are stored separately.
                                        Assert(20 == settings.FaceTransparency(SectionType.Section3d, SectionGeometry.IntersectionBoundary));
                                        // Test DivisionLines
                                        settings.SetDivisionLines(SectionType.Section3d, SectionGeometry.ForegroundGeometry, true);
                                        Assert(true == settings.DivisionLines(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test Visibility
                                        settings.SetVisibility(SectionType.Section3d, SectionGeometry.ForegroundGeometry, true);
                                        Assert(true == settings.Visibility(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test HatchVisibility
                                        settings.SetHatchVisibility(SectionType.Section3d, SectionGeometry.ForegroundGeometry, true);
                                        Assert(true == settings.HatchVisibility(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test HiddenLine
                                        settings.SetHiddenLine(SectionType.Section3d, SectionGeometry.ForegroundGeometry, true);
                                        Assert(true == settings.HiddenLine(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test GenerationOptions
                                        settings.SetGenerationOptions(SectionType.Section3d, SectionGeneration.DestinationNewBlock);
                                        Assert(SectionGeneration.DestinationNewBlock == settings.GenerationOptions(SectionType.Section3d));
                                        // Test HatchAngle
                                        settings.SetHatchAngle(SectionType.Section3d, SectionGeometry.ForegroundGeometry, 2.5);
                                        // Doubles are compared with ==, which works here because
                                        // 2.5, like 3.3 further down, is stored and read back
                                        // without any arithmetic in between.
                                        Assert(2.5 == settings.HatchAngle(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test HatchScale
                                        settings.SetHatchScale(SectionType.Section3d, SectionGeometry.ForegroundGeometry, 2.5);
                                        Assert(2.5 == settings.HatchScale(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test HatchPatternName
                                        settings.SetHatchPatternName(SectionType.Section3d, SectionGeometry.ForegroundGeometry, "HatchPatternName");
                                        Assert("HatchPatternName" == settings.GetHatchPatternName(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test HatchPatternType
                                        settings.SetHatchPatternType(SectionType.Section3d, SectionGeometry.ForegroundGeometry, HatchPatternType.CustomDefined);
                                        Assert(HatchPatternType.CustomDefined == settings.GetHatchPatternType(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test DestinationFile
                                        settings.SetDestinationFile(SectionType.Section3d, "DestinationFile");
                                        Assert("DestinationFile" == settings.DestinationFile(SectionType.Section3d));
                                        // Test Layer
                                        settings.SetLayer(SectionType.Section3d, SectionGeometry.ForegroundGeometry, "DestinationFile");
                                        Assert("DestinationFile" == settings.Layer(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test Linetype
                                        settings.SetLinetype(SectionType.Section3d, SectionGeometry.ForegroundGeometry, "Continuous");
                                        Assert("Continuous" == settings.Linetype(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test LinetypeScale
                                        settings.SetLinetypeScale(SectionType.Section3d, SectionGeometry.ForegroundGeometry, 3.3);
                                        Assert(3.3 == settings.LinetypeScale(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test HatchSpacing
                                        settings.SetHatchSpacing(SectionType.Section3d, SectionGeometry.ForegroundGeometry, 3.3);
                                        Assert(3.3 == settings.HatchSpacing(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test PlotStyleName
                                        settings.SetPlotStyleName(SectionType.Section3d, SectionGeometry.ForegroundGeometry, "DestinationFile");
                                        Assert("DestinationFile" == settings.PlotStyleName(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test LineWeight
                                        settings.SetLineWeight(SectionType.Section3d, SectionGeometry.ForegroundGeometry, LineWeight.LineWeight005);
                                        Assert(LineWeight.LineWeight005 == settings.LineWeight(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // Test Color
                                        Color color = Color.FromColorIndex(ColorMethod.ByAci, 12);
                                        settings.SetColor(SectionType.Section3d, SectionGeometry.ForegroundGeometry, color);
                                        Assert(color == settings.Color(SectionType.Section3d, SectionGeometry.ForegroundGeometry));
                                        // reset settings
                                        settings.Reset(SectionType.Section3d);
                                        checkDefaultParams(settings);
                                        // check FaceTransparency for Live Section
                                        settings.SetFaceTransparency(SectionType.LiveSection, SectionGeometry.IntersectionBoundary, 20);
                                        Assert(20 == settings.FaceTransparency(SectionType.LiveSection, SectionGeometry.IntersectionBoundary));

                                        PrintSectionSettings(settings);
                                    }
                                }
                            }
                            catch (System.Exception e)
                            {
                                // The catch surrounds both blocks, so the first call that throws
                                // skips all later steps; the test passes only when the exception
                                // message is exactly "eInvalidInput".
                                Assert(e.Message == "eInvalidInput");
                            }
                        }
                        tr.Commit();
                    }
                    // SaveAs runs after Commit, so the saved file holds the section with its
                    // Section3d values reset and the LiveSection transparency set.
                    SaveAs(database, "SectionSettings_10997_");
                }
            }
        }

        private void GripOverrule_11158_Test()
        {
            // The "GripPoints" module is loaded before any database or Arc exists.
            SystemObjects.DynamicLinker.LoadApp("GripPoints", false, false);
            using (Database database = CreateDatabase(true, true))
            {
                TransactionManager tm = database.TransactionManager;
                using (Transaction tr = tm.StartTransaction())
                {
                    BlockTableRecord ms = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                    try
                    {
                        // The Arc takes a center of (2,2,0), a radius of 2.0 and angles of 1.0 to
                        // 2.0, which are radians in this API.
                        using (Arc arc = new Arc(new Point3d(2, 2, 0.0), 2.0, 1.0, 2.0))
                        {
                            ms.AppendEntity(arc);
                            tr.AddNewlyCreatedDBObject(arc, true);

                            // get arc gripdata
                            GripDataCollection grDataCollection = new GripDataCollection();
                            // These two GripDataCollection queries run before any overrule is
                            // registered, so they use the Arc's own grip logic; neither result is
                            // checked.
                            arc.GetGripPoints(grDataCollection, 0.12059, 5, new Vector3d(-0.57735, -0.57735, 0.57735), GetGripPointsFlags.GripPointsOnly);

                            GripDataCollection grDataCollectionRet = new GripDataCollection();
                            arc.GetGripPoints(grDataCollectionRet, 0.12059, 5, new Vector3d(-0.57735, -0.57735, 0.57735), GetGripPointsFlags.GripPointsOnly);

                            GripVectorOverrule.overrule = new GripVectorOverrule();
                            // The overrule is registered for the Arc class and stored in the
                            // static GripVectorOverrule.overrule, so the same instance can be
                            // removed by reference below.
                            Overrule.AddOverrule(RXObject.GetClass(typeof(Arc)), GripVectorOverrule.overrule, true);
                            // Overrule.Overruling is a global switch; an overrule added without it
                            // being on is not applied.
                            Overrule.Overruling = true;

                            Point3dCollection col = new Point3dCollection();
                            IntegerCollection col1 = new IntegerCollection();
                            IntegerCollection col2 = new IntegerCollection();
                            // This overload fills three parallel collections (points, plus two
                            // integer collections); only the point count is checked.
                            arc.GetGripPoints(col, col1, col2);
                            WriteLine("grDataCollectionRet.Count {0}", col.Count);
                            int nCounter = 0;
                            foreach (Point3d pt in col)
                                WriteLine("Point3d pt{0} = {1}", nCounter++, pt.ToString());
                            // With the overrule active the arc must report exactly four grip
                            // points.
                            Assert(4 == col.Count);

                            Overrule.RemoveOverrule(RXObject.GetClass(typeof(Arc)), GripVectorOverrule.overrule);
                        }

                    }
                    finally
                    {
                        if (ms != null)
                            ms.Dispose();
                    }
                }
            }
        }

        private void DynamicBlock_ConvertToStaticBlock_11306_Test()
        {
            string sNameFile = GetFileForRead("DynBlock.dwg");
            using (Database database = CreateDatabase(false, false))
            {
                // The file is read into a database from CreateDatabase(false, false), shared for
                // reading, with an empty password.
                database.ReadDwgFile(sNameFile, System.IO.FileShare.Read, true, "");

                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        // Enumerating the block table record yields the ObjectIds of each entity
                        // in the current space; each is opened for read and disposed at the end of
                        // its using block.
                        foreach (var id in btr)
                        {
                            using (DBObject dbObj = tr.GetObject(id, OpenMode.ForRead))
                            {
                                BlockReference blRef = dbObj as BlockReference;
                                if (blRef != null) // It is BlockReference
                                {
                                    try
                                    {
                                        // Only dynamic block references are converted; plain block
                                        // references and other entities are skipped without
                                        // logging.
                                        if (blRef.IsDynamicBlock)
                                        {
                                            // The name of the new static block contains the
                                            // reference's handle, so two references converted in
                                            // one drawing get different block names.
                                            WriteLine("Dynamic block {0}, DynamicBlockTableRecord = ({1})", blRef.Name, blRef.DynamicBlockTableRecord.Handle);
                                            // bug 11306 and 11350
                                            blRef.ConvertToStaticBlock(string.Format(string.Format("convertedBlock{0}", blRef.Handle)));
                                        }
                                    }
                                    catch (System.Exception e)
                                    {
                                        // A failed conversion is logged, inner message first, and
                                        // the loop goes on to the next entity rather than stopping
                                        // the test.
                                        if (e.InnerException != null)
                                            WriteToLog(e.InnerException.Message);
                                        WriteToLog(string.Format("{0}, {1}", e.Message, e.StackTrace));

                                    }
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
                SaveAs(database, "DynamicBlock_ConvertToStaticBlock_11306_");
            }
        }

        private void EllipticalArc_Draw_11333_Test()
        {
        }

        private void NurbSurface_SaveAs_11426_Test()
        {
            string sNameFile = GetFileForRead("NurbSurfaces.dwg");
            using (Database database = CreateDatabase(false, false))
            {
                // One database is read once and written out four times, each time with a different
                // DwgVersion and its own file-name prefix.
                database.ReadDwgFile(sNameFile, System.IO.FileShare.Read, true, "");
                SaveAs(database, "NurbSurfaces_AC1024_", DwgVersion.AC1024);
                SaveAs(database, "NurbSurfaces_AC1021_", DwgVersion.AC1021);
                SaveAs(database, "NurbSurfaces_AC1800_", DwgVersion.AC1800);
                SaveAs(database, "NurbSurfaces_AC1015_", DwgVersion.AC1015);
            }

            // The second file goes through the same four-version sequence in its own database.
            sNameFile = GetFileForRead("NurbSurface2013.dwg");
            using (Database database = CreateDatabase(false, false))
            {
                database.ReadDwgFile(sNameFile, System.IO.FileShare.Read, true, "");
                SaveAs(database, "NurbSurface2013_AC1024_", DwgVersion.AC1024);
                SaveAs(database, "NurbSurface2013_AC1021_", DwgVersion.AC1021);
                SaveAs(database, "NurbSurface2013_AC1800_", DwgVersion.AC1800);
                SaveAs(database, "NurbSurface2013_AC1015_", DwgVersion.AC1015);
            }
        }
        private void MText_SetContentsRtf_10280_Test()
        {
            using (Database database = CreateDatabase(true, true))
            {
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        string path = GetFileForRead("MText RTF contents test.rtf", "*.rtf");
                        // The same RTF file is used in two forms: its raw text, which still has
                        // the RTF markup, and the text of a RichTextBox that loaded it.
                        string rtfContent = System.IO.File.ReadAllText(path);
                        
                        System.Windows.Forms.RichTextBox richTB = new System.Windows.Forms.RichTextBox();
                        // RichTextBox.LoadFile parses the RTF, so richTB.Text below holds only the
                        // plain text without control words.
                        richTB.LoadFile(path);
                        
                        using (MText txt = new MText())
                        {
                            txt.Location = new Point3d(-10, 0, 0);
                            txt.Height = 3.0;
                            txt.Width = 10;

                            ms.AppendEntity(txt);
                            tr.AddNewlyCreatedDBObject(txt, true);

                            // SetContentsRtf gets the raw RTF markup; its return value is logged
                            // as a length and must exceed 200 for this sample file.
                            int retValue = txt.SetContentsRtf(rtfContent);
                            WriteLine("String length - {0}", retValue);
                            Assert(retValue > 200);
                        }

                        using (MText txt = new MText())
                        {
                            txt.Location = new Point3d(100, 20, 0);
                            txt.Height = 3.0;
                            txt.Width = 10;

                            ms.AppendEntity(txt);
                            tr.AddNewlyCreatedDBObject(txt, true);

                            // Here plain text from the RichTextBox goes through the same RTF
                            // setter, and the same threshold of 200 applies.
                            int retValue = txt.SetContentsRtf(richTB.Text);
                            WriteLine("String lenght - {0}", retValue);
                            Assert(retValue > 200);
                        }
                        using (MText txt = new MText())
                        {
                            txt.Location = new Point3d(50, 0, 0);
                            txt.Height = 3.0;
                            txt.Width = 10;

                            ms.AppendEntity(txt);
                            tr.AddNewlyCreatedDBObject(txt, true);

                            // The third MText uses the ContentsRTF property: the RTF is assigned,
                            // read back, printed, and the text read back must be longer than 200
                            // characters.
                            txt.ContentsRTF = rtfContent;
                            string rtfStr = txt.ContentsRTF;
                            Console.WriteLine(rtfStr);
                            Assert(rtfStr.Length > 200);
                        }
                    }
                    tr.Commit();
                }
                SaveAs(database, "MText_SetContentsRtf_10280_");
            }
        }

        private void BitmapDevice_HostAppServices_11922_Test()
        {
            using (Database database = CreateDatabase(false, true))
            {
                string pathToFile = GetFileForRead("WithThumbnailSec.dwg", "*.dwg");
                // The file is read with FileOpenMode.OpenForReadAndAllShare, and the thumbnail
                // taken from it must be non-null.
                database.ReadDwgFile(pathToFile, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
                
                System.Drawing.Bitmap bitMap = database.ThumbnailBitmap;

                Assert(bitMap != null);

                // The copy is saved in DwgVersion.Current to a fixed name that the second block
                // below reads back.
                database.SaveAs(TestAux.OutputDirectory + "WithThumbnailSec_Teigha.dwg", DwgVersion.Current, true);
            }

            using (Database database = CreateDatabase(false, true))
            {
                string sFileTeigha = TestAux.OutputDirectory + "WithThumbnailSec_Teigha.dwg";
                WriteLine("Used - {0}", sFileTeigha);
                // Reopening the saved copy in a new database checks the thumbnail survives the
                // save, not just the first read.
                database.ReadDwgFile(sFileTeigha, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);

                System.Drawing.Bitmap bitMap = database.ThumbnailBitmap;

                Assert(bitMap != null);
            }
          
            if (TestAux.isDeleteSaveFiles)
                System.IO.File.Delete(TestAux.OutputDirectory + "WithThumbnailSec_Teigha.dwg");
        }

        private void saveThumbnail(Database database, string strThumbnail)
        {
            // If the database has no thumbnail, no file is written; a later attempt to load that
            // bitmap by name would then fail because the file does not exist.
            System.Drawing.Bitmap bitmap = database.ThumbnailBitmap;
            if (bitmap != null)
                bitmap.Save(TestAux.OutputDirectory + strThumbnail);
        }

        /// <summary>
        /// Returns true only when both images have equal width and height and every pixel matches;
        /// the loop runs column by column and returns false at the first difference.
        /// </summary>
        private bool ImageCompareArray(System.Drawing.Bitmap firstImage, System.Drawing.Bitmap secondImage)
        {
            bool areSameImages = true;
            if (firstImage.Width == secondImage.Width && firstImage.Height == secondImage.Height)
            {
                for (int i = 0; i < firstImage.Width; i++)
                {
                    for (int j = 0; j < firstImage.Height; j++)
                    {
                        // For example, with two 2x2 images that differ only at (1,0), pixels
                        // (0,0), (0,1) and (1,0) are read and the method returns false without
                        // reading (1,1).
                        if (firstImage.GetPixel(i, j) != secondImage.GetPixel(i, j))
                        {
                            return false;
                        }
                    }
                }
            }
            else
                areSameImages = false;
            return areSameImages;
        }

        /// <summary>
        /// Reads the sample drawing, saves its thumbnail as strBmpName + "Or.bmp", adds a sphere,
        /// saves the thumbnail again as "Tmp.bmp", saves the drawing with
        /// RetainOriginalThumbnailBitmap set to bRetain, then reopens it and saves its thumbnail as
        /// "Resave.bmp".
        /// </summary>
        private void RetainOriginalThumbnailBitmap(bool bRetain, string strBmpName, bool bUseActive)
        {
            string pathToFile = GetFileForRead("WithThumbnail.dwg", "*.dwg");
            Database database;
            if (bUseActive)
            {
                database = CreateDatabase(false, true);
                database.ReadDwgFile(pathToFile, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
            }
            else
            {
                database = CreateDatabase(false, true);
                WriteLine("ReadDwgFile - {0}", pathToFile);
                database.ReadDwgFile(pathToFile, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
            }

            // The original thumbnail is captured before the flag changes or any entity is added,
            // so "Or.bmp" always reflects the file as read.
            saveThumbnail(database, strBmpName + "Or.bmp");
            // The flag stays false while the sphere is added and is set to bRetain just before
            // SaveAs, so calls differ only in the value in effect at save time.
            database.RetainOriginalThumbnailBitmap = false;

            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                {
                    using (Solid3d solid = new Solid3d())
                    {
                        // A sphere of radius 5 is created and moved by (25,17,0), which changes
                        // the model that a thumbnail could show.
                        solid.CreateSphere(5);
                        ms.AppendEntity(solid);
                        tr.AddNewlyCreatedDBObject(solid, true);
                        solid.TransformBy(Matrix3d.Displacement(new Vector3d(25, 17, 0)));
                    }
                }
                tr.Commit();
            }
            saveThumbnail(database, strBmpName + "Tmp.bmp");

            database.RetainOriginalThumbnailBitmap = bRetain;
            // All calls save to the same output file name, so each call overwrites the drawing
            // written by the one before it.
            database.SaveAs(TestAux.OutputDirectory + "RetainOriginalThumbnailBitmap_TEIGHA.dwg", DwgVersion.Current, true);
            if (!bUseActive)
                database.Dispose();

            // Open Saved file
            using (Database database1 = CreateDatabase(false, true))
            {
                string sFileTeigha = TestAux.OutputDirectory + "RetainOriginalThumbnailBitmap_TEIGHA.dwg";
                WriteLine("ReadDwgFile - {0}", sFileTeigha);
                // The saved drawing is opened in a new database, so "Resave.bmp" is the thumbnail
                // that was written to disk, not one held in memory.
                database1.ReadDwgFile(sFileTeigha, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);

                saveThumbnail(database1, strBmpName + "Resave.bmp");
            }

            database.Dispose();

            if (TestAux.isDeleteSaveFiles)
                System.IO.File.Delete(TestAux.OutputDirectory + "RetainOriginalThumbnailBitmap_TEIGHA.dwg");

        }

        private void RetainOriginalThumbnailBitmap_12137_Test(string fileForRead)
        {
            // With bRetain true, the thumbnail kept in the saved file must match the original
            // pixel for pixel even though a sphere was added.
            RetainOriginalThumbnailBitmap(true, "RetainOriginalThumbnailBitmap", false);

            System.Drawing.Bitmap bmpOrg = new System.Drawing.Bitmap(TestAux.OutputDirectory + "RetainOriginalThumbnailBitmapOr.bmp");
            System.Drawing.Bitmap bmpSave = new System.Drawing.Bitmap(TestAux.OutputDirectory + "RetainOriginalThumbnailBitmapResave.bmp");
            
            Assert(ImageCompareArray(bmpOrg, bmpSave), "Thumbnail are different but must be identical");
            // Each Bitmap built from a file keeps that file open until disposed, so both are
            // disposed before the deletes below.
            bmpOrg.Dispose();
            bmpSave.Dispose();

            if (TestAux.isDeleteSaveFiles)
            {
                System.IO.File.Delete(TestAux.OutputDirectory + "RetainOriginalThumbnailBitmapOr.bmp");
                System.IO.File.Delete(TestAux.OutputDirectory + "RetainOriginalThumbnailBitmapResave.bmp");
                System.IO.File.Delete(TestAux.OutputDirectory + "RetainOriginalThumbnailBitmapTmp.bmp");
            }


            // The remaining three calls cover the other combinations of bRetain and bUseActive;
            // they only write their bitmaps, and none is compared.
            RetainOriginalThumbnailBitmap(false, "RetainOriginalThumbnailBitmap_false", false);

            RetainOriginalThumbnailBitmap(true, "RetainOriginalThumbnailBitmap_active_true", true);
            RetainOriginalThumbnailBitmap(false, "RetainOriginalThumbnailBitmap_active__false", true);
        }

        private void GetSnapShot_OpenGL_DirectX_15139_Test()
        {
            string dwgfileName = GetFileForRead("pumping_station.dwg");
        }

        private void MText_TextHeight_12423_Test(string fileForRead)
        {
            using (Database database = CreateDatabase(true, true))
            {
                using (Transaction tr = database.TransactionManager.StartTransaction())
                {
                    MText bord = new MText();
                    bord.Location = Point3d.Origin;
                    // TextHeight is set before the MText is added to any database, and the assert
                    // checks the value reads back as 200 while the text is still outside any
                    // database.
                    bord.TextHeight = 200;
                    Assert(200 == bord.TextHeight);

                    bord.Contents = "Bord 1";
                    using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        WriteLine("\n bord.textheight = " + bord.TextHeight);
                        // The MText is appended and registered with the transaction after its
                        // height and contents are set, and the saved file then contains it at the
                        // origin.
                        ms.AppendEntity(bord);
                        tr.AddNewlyCreatedDBObject(bord, true);
                    }
                    tr.Commit();
                }
                SaveAs(database, "MText_TextHeight_12423_");
            }
        }
    }
}
