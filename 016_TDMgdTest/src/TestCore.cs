using System.Collections;
using System.IO;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using OdGeVector3d = Teigha.Geometry.Vector3d;
using OdPoint3d = Teigha.Geometry.Point3d;

namespace TD_MgdTest
{
   
    internal partial class Test : TestCore
    {
        /// <summary>
        /// Adds no members; ViewportTest builds one only to read the base class's default
        /// ViewDirection.
        /// </summary>
        public class CustomViewport : Teigha.GraphicsInterface.Viewport
        {
        }

    /// <summary>
    /// Creates a text style and returns its id. The steps are: open the text style table for write,
    /// give a new record its name and shape-file flag, add it, set the remaining properties, print
    /// them, and return the id from Add. It starts no transaction of its own. Its one shown caller,
    /// Add_LinetypeTableRecord, runs it inside the transaction that LayerTableTest holds open.
    /// </summary>
    private ObjectId addStyle(Database pDb, string styleName, double textSize
      , double xScale, double priorSize, double obliquing, string fileName
      , bool isShapeFile, string ttFaceName, bool bold, bool italic, int charset
      , int pitchAndFamily)
    {
      // Stays ObjectId.Null until the last statement of the using block copies in the id returned
      // by Add.
      ObjectId id = ObjectId.Null;
      // Both the table and the new record are disposed when the block ends, after the id has been
      // taken.
      using (TextStyleTable stTbl = (TextStyleTable)
               pDb.TextStyleTableId.GetObject(OpenMode.ForWrite))
        using (TextStyleTableRecord tstr = new TextStyleTableRecord())
        {
          tstr.Name = styleName;
          tstr.IsShapeFile = isShapeFile;
          // The record joins the table here, so every setter below acts on a record that is
          // already in the table.
          ObjectId idNewStyle = stTbl.Add(tstr);
          
          tstr.TextSize = textSize;
          tstr.XScale = xScale;
          tstr.PriorSize = priorSize;
          tstr.ObliquingAngle = obliquing;
          tstr.FileName = fileName;

          // These three values are fixed and ignore the parameters; every style made here gets the
          // same big-font name, horizontal layout and zero flag bits.
          tstr.BigFontFileName = "BigFontFileName";
          tstr.IsVertical = false;
          tstr.FlagBits = 0;
          // Overrides the priorSize argument for shape files. For example, the second call from
          // Add_LinetypeTableRecord passes 0.2 with isShapeFile true, so that style ends with
          // PriorSize 22.45.
          if (isShapeFile)
            tstr.PriorSize = 22.45;

          // With a null or empty face name the Font property is never touched. Both shown callers
          // pass string.Empty, so neither of their styles gets a font descriptor.
          if(!string.IsNullOrEmpty(ttFaceName))
          {
            tstr.Font = new FontDescriptor(ttFaceName, bold, italic, charset, pitchAndFamily);
          }
          
          // Prints every property of the finished record before the record is disposed.
          PrintAllProps(tstr, true);
          id = idNewStyle;
        }
      return id;
    }

    /// <summary>
    /// Return path to file in current folder.
    /// Returns file in current folder with the same name as the fileName.
    /// </summary>
    /// <param name="fileName">Name of the file to get in current folder.</param>
    /// <returns>Path to the file in current folder.</returns>
    string inCurrentFolder(string fileName)
    {
      // Path.GetFileName drops any directory part of the argument, so only the bare name is joined
      // to the working directory with a backslash. For example, "sub\\OdWriteEx.xls" becomes the
      // working directory, then "\\OdWriteEx.xls". Ole2FrameTest therefore needs the workbook in
      // the process's current folder, not in a test-data folder.
      return Directory.GetCurrentDirectory() + "\\" + Path.GetFileName(fileName);

    }

    /// <summary>
    /// Adds a layer only when no layer with that name exists. It runs in its own transaction and
    /// commits only when it has added something.
    /// </summary>
    public static void createNewLayer(Database db, string layerName)
    {
      using (Transaction transaction = db.TransactionManager.StartTransaction())
      {
        // Opening the table for read is enough for the Has check. The table is switched to write
        // only on the path that adds a record.
        using (LayerTable layerTable = (LayerTable) transaction.GetObject(db.LayerTableId, OpenMode.ForRead, false))
        {
          if (!layerTable.Has(layerName))
          {
            using (LayerTableRecord record = new LayerTableRecord())
            {
              record.Name = layerName;
              // UpgradeOpen is needed because the table was opened ForRead above, and Add changes
              // the table.
              layerTable.UpgradeOpen();
              layerTable.Add((SymbolTableRecord) record);
            }
            // The commit sits inside the if. When the name already exists, nothing has changed and
            // the transaction ends uncommitted.
            transaction.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Builds a linetype with three dashes and sets per-dash length, shape, offset, rotation,
    /// scale, text and style. It writes each value back after setting it, names the record, adds it
    /// to the linetype table and returns the new id. The table is opened through the database's
    /// TransactionManager, so the method must run inside a transaction that is already open.
    /// LayerTableTest supplies one.
    /// </summary>
    private ObjectId Add_LinetypeTableRecord(string Name, Database db)
    {
      using (LinetypeTable lineTable = (LinetypeTable)db.TransactionManager.GetObject(db.LinetypeTableId, OpenMode.ForWrite))
      {
        using (LinetypeTableRecord lineTableRecord = new LinetypeTableRecord())
        {
          lineTableRecord.Comments = "LinetypeTableRecord comments";
          lineTableRecord.IsScaledToFit = true;
          // The dash count is set before any per-dash setter, so the indices used below (0, 1 and
          // 2) all fall inside the three dashes.
          lineTableRecord.NumDashes = 3;
          lineTableRecord.PatternLength = 2.0;

          WriteLine("LinetypeTableRecord.Comments = {0}", lineTableRecord.Comments);
          WriteLine("LinetypeTableRecord.IsScaledToFit = {0}", lineTableRecord.IsScaledToFit);
          WriteLine("LinetypeTableRecord.NumDashes = {0}", lineTableRecord.NumDashes);
          WriteLine("LinetypeTableRecord.PatternLength = {0}", lineTableRecord.PatternLength);

          // Index 2 is the last of the three dashes. Only this dash gets an explicit length.
          lineTableRecord.SetDashLengthAt(2, 1.5);
          WriteLine("LinetypeTableRecord.DashLengthAt(2) = {0}", lineTableRecord.DashLengthAt(2));

          // Dash 1 gets the shape flags and text, and dash 0 gets the offset, rotation and scale.
          // Each setter is followed by a WriteLine of the matching getter.
          lineTableRecord.SetShapeIsUcsOrientedAt(1, true);
          lineTableRecord.SetShapeNumberAt(1, 2);
          WriteLine("LinetypeTableRecord.ShapeIsUcsOrientedAt(1) = {0}", lineTableRecord.ShapeIsUcsOrientedAt(1));
          WriteLine("LinetypeTableRecord.ShapeNumberAt(1) = {0}", lineTableRecord.ShapeNumberAt(1));

          lineTableRecord.SetShapeOffsetAt(0, new Vector2d(-1, 1));
          lineTableRecord.SetShapeRotationAt(0, 0.5);
          WriteLine("LinetypeTableRecord.ShapeOffsetAt(0) = {0}", lineTableRecord.ShapeOffsetAt(0).ToString());
          WriteLine("LinetypeTableRecord.ShapeRotationAt(0) = {0}", lineTableRecord.ShapeRotationAt(0));

          lineTableRecord.SetShapeScaleAt(0, 2);
          lineTableRecord.SetTextAt(1, "SetTextAt");
          WriteLine("LinetypeTableRecord.ShapeScaleAt(0) = {0}", lineTableRecord.ShapeScaleAt(0));
          WriteLine("LinetypeTableRecord.TextAt(1) = {0}", lineTableRecord.TextAt(1));

          // Creates two text styles on every call. The first names a plain font file; the second
          // is a shape-file style, so addStyle forces its PriorSize to 22.45. Both are made inside
          // the open transaction before being assigned to dashes.
          ObjectId shxTextStyleId = addStyle(db, "TalroZo", 0.0, 1.0, 0.2, 0.0, "txt", false
            , string.Empty, false, false, 0, 0);
          ObjectId shxShapeStyleId = addStyle(db, "TalroZo2", 0.0, 1.0, 0.2, 0.0, "ltypeshp.shx", true
            , string.Empty, false, false, 0, 0);

          // Dash 0 refers to the non-shape style and dash 1 to the shape style. Only the dash 0
          // assignment is checked by the assertion below.
          lineTableRecord.SetShapeStyleAt(0, shxTextStyleId);
          lineTableRecord.SetShapeStyleAt(1, shxShapeStyleId);

          // The message includes both ids so a mismatch shows what ShapeStyleAt returned.
          Assert(lineTableRecord.ShapeStyleAt(0) == shxTextStyleId, string.Format(
            "ltr.ShapeStyleAt(0) == shxTextStyleId, "
            + " ltr.ShapeStyleAt(0) - {0}, shxTextStyleId - {1}", lineTableRecord.ShapeStyleAt(0), shxTextStyleId));
          WriteLine("LinetypeTableRecord.ShapeScaleAt(0) = {0}", lineTableRecord.ShapeScaleAt(0));
          WriteLine("LinetypeTableRecord.TextAt(1) = {0}", lineTableRecord.TextAt(1));
          string desc = lineTableRecord.AsciiDescription;
          // Checks that AsciiDescription reads back the text written to Comments at the top of the
          // method.
          Assert(lineTableRecord.Comments == lineTableRecord.AsciiDescription);

          // The name is set last, just before the record joins the table.
          lineTableRecord.Name = Name;
          
          // Returns the id from Add. The using blocks then dispose both the record and the table.
          return lineTable.Add(lineTableRecord);
        }
      }
    }

    // Material Test
    Material Add_MaterialTest(Database db, TransactionManager tm)
    {
      // Builds a material with a planar mapper and a grey diffuse colour, stores it in the
      // material dictionary, prints every dictionary entry and commits. The method starts its own
      // transaction from tm, so when called from LayerTableTest it runs nested inside that
      // caller's transaction. It returns the material object still open, and the caller disposes
      // it.
      using (Transaction tr = tm.StartTransaction())
      {
        // Mapper test
        using (Mapper m1 = new Mapper(Projection.Planar, Tiling.Tile, Tiling.Tile, AutoTransform.None, Matrix3d.Identity))
        {
          // The constructor set both U and V tiling to Tile. These lines overwrite U with Crop and
          // V with Mirror, and the asserts that follow confirm the three constructor values left
          // unchanged.
          m1.UTiling = Tiling.Crop;
          Assert(Tiling.Crop == m1.UTiling);

          m1.VTiling = Tiling.Mirror;
          Assert(Tiling.Mirror == m1.VTiling);

          Assert(AutoTransform.None == m1.AutoTransform);
          Assert(Projection.Planar == m1.Projection);
          Assert(Matrix3d.Identity == m1.Transform);

          // A default-constructed Mapper must not compare equal to m1. It is not in a using block,
          // so it is disposed explicitly once the comparison and hash call are done.
          Mapper m2 = new Mapper();
          Assert(!m2.Equals(m1));
          m2.GetHashCode();

          m2.Dispose();

          string fileName = GetFileForRead("OdWriteEx.jpg", "*.jpg");
          MaterialTexture texture = new MaterialTexture();
          // The map wraps the new, empty texture and the mapper m1, so m1's tiling and projection
          // settings travel into the material.
          MaterialMap map = new MaterialMap(Source.File, texture, 50, m1, MapFilter.Default);
          // Red, green and blue are all 160, a mid grey. Method.Override with factor 1.0 makes
          // that colour the diffuse colour.
          EntityColor eColor = new EntityColor(160, 160, 160);
          MaterialColor mColor = new MaterialColor(Method.Override, 1.0, eColor);
          MaterialDiffuseComponent matDiff = new MaterialDiffuseComponent(mColor, map);
          Material addMaterial = new Material { Name = "TestMaterial", Description = "New Material", Diffuse = matDiff };

          using (DBDictionary materials = (DBDictionary)(tr.GetObject(db.MaterialDictionaryId, OpenMode.ForWrite)))
          {
            // The dictionary key is the material's Name, "TestMaterial". Registering the new
            // object with the transaction right after SetAt makes it part of what the commit below
            // keeps.
            materials.SetAt(addMaterial.Name, addMaterial);
            tm.AddNewlyCreatedDBObject(addMaterial, true);
            // Walks every entry in the material dictionary, including any materials already
            // present, and prints each one.
            IEnumerator d = materials.GetEnumerator();
            while (d.MoveNext())
              PrintAllProps(d.Current, true);
          }
          // The commit comes before the return, so the material is stored even though the caller
          // still holds the open object.
          tr.Commit();
          return addMaterial;
        }
      }
    }


        /// <summary>
        /// Runs in two phases. The first reads Ole2FrameTest.dwg, checks which corner each
        /// Rectangle3d constructor argument becomes, then sets and asserts properties on every OLE
        /// frame in the current space; that database is neither committed nor saved. The second
        /// phase builds a new drawing, embeds OdWriteEx.xls from the working directory as an OLE
        /// frame, and sizes the frame to fit a box while keeping the image's aspect ratio. It then
        /// commits and saves.
        /// </summary>
        private void Ole2FrameTest()
        {
            using (Database database = CreateDatabase(false, true))
            {
                database.ReadDwgFile(GetFileForRead("Ole2FrameTest.dwg"), FileOpenMode.OpenForReadAndAllShare, false, "");
                OdPoint3d ll = new OdPoint3d(4, 0, 0);
                OdPoint3d lr = new OdPoint3d(7, 0, 0);
                OdPoint3d ur = new OdPoint3d(7, 4, 0);
                OdPoint3d ul = new OdPoint3d(4, 4, 0);
                // The constructor takes upper-left, upper-right, lower-left, lower-right, in that
                // order. The four asserts confirm each getter returns the point passed in that
                // position, for a rectangle with x from 4 to 7 and y from 0 to 4.
                Rectangle3d rec = new Rectangle3d(ul, ur, ll, lr);
                Assert(rec.LowerLeft == ll);
                Assert(rec.LowerRight == lr);
                Assert(rec.UpperLeft == ul);
                Assert(rec.UpperRight == ur);
                WriteLine("Rectangle3d = {0}", rec.ToString());
                TransactionManager manager = database.TransactionManager;
                using (Transaction transaction = manager.StartTransaction())
                using (BlockTableRecord record = (BlockTableRecord)manager.GetObject(database.CurrentSpaceId, OpenMode.ForRead, false))
                {
                    // Every object in the space is opened ForWrite. Objects that are not Ole2Frame
                    // are disposed without being changed.
                    foreach(ObjectId id in record)
                    using (DBObject entOpenObj = id.GetObject(OpenMode.ForWrite))
                    {
                        Ole2Frame entOle = entOpenObj as Ole2Frame;
                        if (entOle != null)
                        {
                            // Each setter below is followed straight away by an assert reading the
                            // same property back.
                            Rectangle3d r3D = entOle.Position3d;
                            entOle.Rotation = 0.3;
                            Assert(0.3 == entOle.Rotation);
                            entOle.ScaleHeight = 45;
                            Assert(45 == entOle.ScaleHeight);
                            entOle.ScaleWidth = 45;
                            Assert(45 == entOle.ScaleWidth);
                            entOle.WcsHeight = 47;
                            Assert(47 == entOle.WcsHeight);
                            entOle.WcsWidth = 47;
                            Assert(47 == entOle.WcsWidth);
                            entOle.LockAspect = true;
                            Assert(entOle.LockAspect);
                            OdPoint3d l = entOle.Location;
                            var auto = entOle.AutoOutputQuality;
                            var type = entOle.UserType;
                        }
                    }
                  }
            }
        // The second phase starts from a default drawing rather than the file read above.
        using (Database database = CreateDatabase(true, true))
        {
            TransactionManager manager = database.TransactionManager;
            using (Transaction transaction = manager.StartTransaction())
            {
            using (BlockTableRecord record = (BlockTableRecord)manager.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false))
            {
                using (Ole2Frame entOle = new Ole2Frame())
                {
                    // Everything that follows depends on CreateFromFile returning true. When it
                    // returns false, nothing is appended, yet the transaction is still committed
                    // and the drawing is still saved.
                    if (entOle.CreateFromFile(inCurrentFolder("OdWriteEx.xls")))
                    {
                        // Database defaults are applied before the frame is appended to the space.
                        entOle.SetDatabaseDefaults(record.Database);
                        record.AppendEntity(entOle);
                        double maxWidth = 50;
                        double maxHeight = 70;
                        OdPoint3d center = new OdPoint3d(0, 0, 0);

                        // Only the ratio of these two values is used. It decides which half-extent
                        // of the 50 by 70 box is shrunk.
                        double imageWidth = entOle.HimetricWidth;
                        double imageHeight = entOle.HimetricHeight;

                        // Shrinks one half-extent so the frame keeps the image's proportions. For
                        // example, 2000 by 1000 gives ratio 2, above 50/70, so the else branch
                        // sets maxHeight to 50·1000/2000 = 25. And 1000 by 2000 gives 0.5, below
                        // 50/70, so maxWidth becomes 70·0.5 = 35.
                        if (imageWidth / imageHeight < maxWidth / maxHeight)
                        {
                            maxWidth = maxHeight * imageWidth / imageHeight;
                        }
                        else
                        {
                            maxHeight = maxWidth * imageHeight / imageWidth;
                        }
                        // The half-extents are measured from the centre, so the frame spans 2 *
                        // maxWidth by 2 * maxHeight. The corner order here matches the constructor
                        // argument order used above: upper-left, upper-right, lower-left,
                        // lower-right. Here the "upper" points carry +maxHeight and the "lower"
                        // points -maxHeight.
                        Rectangle3d lockRect = new Rectangle3d(center + new OdGeVector3d(-maxWidth, maxHeight, 0), center + new OdGeVector3d(maxWidth, maxHeight, 0), center + new OdGeVector3d(-maxWidth, -maxHeight, 0), center + new OdGeVector3d(maxWidth, -maxHeight, 0));
                        // Assigning the rectangle places and sizes the frame in the drawing.
                        entOle.Position3d = lockRect;
                    }
                }
            }
                transaction.Commit();
                }
                // Goes through the wrapper at the end of this class, which forwards to
                // TestCore.SaveAs with the name prefix.
                SaveAs(database, "Ole2FrameTest_");
            }

        }

        /// <summary>
        /// Writes summary fields into a new drawing through a builder and saves it under a fixed
        /// name. If that file exists, it reopens it, replaces the summary with one that sets only
        /// Author and Title, prints the result and saves a second file. When
        /// TestAux.isDeleteSaveFiles is set, both files are deleted.
        /// </summary>
        private void DatabaseSummaryInfoTest()
        {
            using (Database database = CreateDatabase(true, true))
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    // The current space is opened for write only to be disposed in the finally
                    // block. That happens whether or not the builder steps throw.
                    BlockTableRecord record = database.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
                    try
                    {
                        DatabaseSummaryInfoBuilder builder = new DatabaseSummaryInfoBuilder();
                        builder.Author = "new Author";
                        builder.Comments = "new Comments";
                        builder.HyperlinkBase = "new HyperlinkBase";
                        builder.Keywords = "new Keywords";
                        builder.LastSavedBy = "new LastSavedBy";
                        builder.RevisionNumber = "new RevisionNumber";
                        builder.Subject = "new Subject";
                        builder.Title = "new Title";
                        PrintAllProps(builder,true);
                        // The builder is a separate object; the drawing changes only when the
                        // built summary is assigned to SummaryInfo.
                        DatabaseSummaryInfo summaryInfo2 = builder.ToDatabaseSummaryInfo();
                        database.SummaryInfo = summaryInfo2;
                    }
                    finally
                    {
                        if (record != null)
                            record.Dispose();
                    }
                    transaction.Commit();
                }
                // Saves with database.SaveAs and a fixed path, not the prefix-based helper, so the
                // block below can find the file by exact name.
                database.SaveAs(TestAux.OutputDirectory + "DatabaseSummaryInfo_Test.dwg",DwgVersion.Current);
                
            }
            // The reopen step is skipped when the first save left no file.
            if(System.IO.File.Exists(TestAux.OutputDirectory + "DatabaseSummaryInfo_Test.dwg"))
            {
                Database database = CreateDatabase(false, false);
                // This database is not in a using block. It is disposed by hand after the second
                // save.
                database.ReadDwgFile(TestAux.OutputDirectory + "DatabaseSummaryInfo_Test.dwg", System.IO.FileShare.ReadWrite, true, "");
                TransactionManager manager = database.TransactionManager;
                // A fresh builder copies nothing from the file. Only Author and Title are set
                // here; the other fields of the new summary come from the builder's defaults, not
                // from the first file.
                DatabaseSummaryInfoBuilder builder = new DatabaseSummaryInfoBuilder();
                builder.Author = "new Author2";
                builder.Title = "new Title2";
                DatabaseSummaryInfo summaryInfo2 = builder.ToDatabaseSummaryInfo();
                database.SummaryInfo = summaryInfo2;
                // Reads the summary back from the database, so the printout shows what the
                // database holds after the assignment.
                DatabaseSummaryInfo eSI = database.SummaryInfo;
                PrintAllProps(eSI, true);
                database.SaveAs(TestAux.OutputDirectory + "DatabaseSummaryInfo_Test2.dwg", DwgVersion.Current);
                database.Dispose();
            }
            // Cleanup runs only when the flag is set and deletes both output paths.
            if (TestAux.isDeleteSaveFiles)
            {
                System.IO.File.Delete(TestAux.OutputDirectory + "DatabaseSummaryInfo_Test.dwg");
                System.IO.File.Delete(TestAux.OutputDirectory + "DatabaseSummaryInfo_Test2.dwg");
            }
        }
        private void ViewportTest()
        {
            // Needs no database; it checks only the default view direction of a freshly built
            // viewport.
            CustomViewport cvp = new CustomViewport();
            Vector3d viewDir = cvp.ViewDirection;
            Assert(viewDir == Vector3d.ZAxis);
        }
        private void XrecordTest()
        {
            // Creates a sub-dictionary "XRecs" in the named objects dictionary and an xrecord
            // "SimpleXR" inside it, fills the xrecord with data, sets its flags and prints it. It
            // then commits and saves.
            Database database = CreateDatabase(true, true);
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                DBDictionary nod = database.NamedObjectsDictionaryId.GetObject(OpenMode.ForWrite) as DBDictionary;
                try
                {
                    using (Xrecord xrec1 = new Xrecord())
                    using (DBDictionary dict2 = new DBDictionary())
                    {
                        // The sub-dictionary goes into the named objects dictionary first and the
                        // xrecord into the sub-dictionary second, giving the key path XRecs, then
                        // SimpleXR.
                        nod.SetAt("XRecs", dict2);
                        dict2.SetAt("SimpleXR", xrec1);
                        ResultBuffer rb = new ResultBuffer();
                        // The buffer holds 51 values: one typed 1000, then 50 typed 1, with texts
                        // "Simple text0" through "Simple text49".
                        rb.Add(new TypedValue(1000, "Sample XRecord Data"));
                        for (int i = 0; i < 50; i++)
                        {
                            rb.Add(new TypedValue(1, "Simple text" + i.ToString()));
                        }
                        xrec1.Data = rb;
                        xrec1.XlateReferences = false;
                        // These flags are set after Data, so PrintAllProps shows all three
                        // together.
                        xrec1.MergeStyle = DuplicateRecordCloning.Ignore;
                        PrintAllProps(xrec1, true);
                    }
                }
                finally
                {
                    // The named objects dictionary is disposed in finally even if building the
                    // xrecord throws.
                    if (nod != null)
                        nod.Dispose();
                }
                transaction.Commit();
            }
            SaveAs(database, "XrecordTest_");

        }
        private void TraceTest()
        {
            // Builds four Trace entities in a new drawing and appends each to the current space:
            // one filled by index, one built from the same four points, one at other points, and
            // one copied from the third. The method then commits, saves and disposes. database and
            // database1 refer to the same object.
            Database database = CreateDatabase(true, true);
            Database database1 = database;
            TransactionManager manager = database1.TransactionManager;
            using (Transaction transaction = manager.StartTransaction())
            {
                BlockTableRecord record = database1.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
                try
                {
                    using (PlaceHolder ph = new PlaceHolder())
                    using (Trace t1 = new Trace())
                    {
                        OdPoint3d pt1 = new OdPoint3d(0, 0, 0);
                        OdPoint3d pt2 = new OdPoint3d(3, 0, 0);
                        OdPoint3d pt3 = new OdPoint3d(4, 5, 0);
                        OdPoint3d pt4 = new OdPoint3d(-1, 5, 0);
                        // Indices 0 to 3 fill the four corners (0,0), (3,0), (4,5) and (-1,5).
                        t1.SetPointAt(0, pt1);
                        t1.SetPointAt(1, pt2);
                        t1.SetPointAt(2, pt3);
                        t1.SetPointAt(3, pt4);
                        // Printed before Normal and Thickness are set, so the output shows t1's
                        // defaults for those two values.
                        PrintAllProps(t1, true);
                        t1.Normal = new OdGeVector3d(-3, 4, 7);
                        t1.Thickness = 3;
                        // Uses the same four corners as t1 but is given a Y-axis normal and no
                        // thickness.
                        using (Trace t2 = new Trace(pt1, pt2, pt3, pt4))
                        {
                            t2.Normal = OdGeVector3d.YAxis;

                            // t1 and t2 are appended in that order inside t2's using block. Each
                            // append is followed by registering the entity with the transaction.
                            record.AppendEntity(t1);
                            manager.AddNewlyCreatedDBObject(t1, true);
                            record.AppendEntity(t2);
                            manager.AddNewlyCreatedDBObject(t2, true);
                        }
                        using (Trace t3 = new Trace())
                        {
                            // t3 sits apart from the first two traces, at x 10 to 20.
                            OdPoint3d op1 = new OdPoint3d(10, 0, 0);
                            OdPoint3d op2 = new OdPoint3d(10, 10, 0);
                            OdPoint3d op3 = new OdPoint3d(20, 0, 0);
                            OdPoint3d op4 = new OdPoint3d(20, 20, 0);
                            t3.SetPointAt(0, op1);
                            t3.SetPointAt(1, op2);
                            t3.SetPointAt(2, op3);
                            t3.SetPointAt(3, op4);
                            t3.Normal = OdGeVector3d.ZAxis;
                            record.AppendEntity(t3);
                            manager.AddNewlyCreatedDBObject(t3, true);
                            using (Trace t4 = new Trace())
                            {
                                // t4 takes its values from t3 first. Only the normal is then
                                // changed, to the same non-axis vector given to t1.
                                t4.CopyFrom(t3);
                                t4.Normal = new OdGeVector3d(-3, 4, 7);
                                record.AppendEntity(t4);
                                manager.AddNewlyCreatedDBObject(t4, true);
                            }
                        }
                    }
                }
                finally
                {
                    // The current space record is disposed in finally before the commit runs.
                    if (record != null)
                        record.Dispose();
                }
                transaction.Commit();
            }
            SaveAs(database1, "TraceTest_");
            database1.Dispose();
        }
        /// <summary>
        /// Returns the id of a layer by name, creating the layer when none matches. The search is a
        /// linear scan of every layer record with a case-insensitive name comparison, so it finds
        /// layers that Has-style lookups with different casing would treat as new.
        /// </summary>
        private ObjectId AddLayer(string name, BlockTableRecord btr)
        {
            ObjectId result;
            using (Database db = btr.Database)
            {
                // tableId starts as the table's id but is always overwritten: with the matching
                // record's id when found, or with the id from Add otherwise.
                ObjectId tableId = db.LayerTableId;
                bool found = false;
                using (LayerTable lt = (LayerTable)tableId.GetObject(OpenMode.ForRead))
                {
                    foreach (ObjectId id in lt)
                    {
                        using (LayerTableRecord rec = (LayerTableRecord)id.GetObject(OpenMode.ForRead))
                            if (string.Compare(rec.Name, name, true) == 0)
                            {
                                tableId = id;
                                found = true;
                                // Stops at the first match. The read-only table is then disposed
                                // before any write-open below.
                                break;
                            }
                    }
                }
                if (!found)
                {
                    // The table is reopened ForWrite only on the not-found path.
                    using (LayerTable lt2 = (LayerTable)db.LayerTableId.GetObject(OpenMode.ForWrite))
                    using (LayerTableRecord rec2 = new LayerTableRecord())
                    {

                        rec2.Name = name;
                        tableId = lt2.Add(rec2);
                    }
                }
                result = tableId;
            }
            return result;
        }
        /// <summary>
        /// Works on an existing drawing when fileForRead is non-empty, or on a new default drawing
        /// otherwise. Inside one transaction it prints every layer and the table's hidden and
        /// reconciled views. It then adds three test layers, one with a new linetype and one with a
        /// new material, plus 1000 numbered layers. Finally it commits, saves and disposes.
        /// </summary>
        private void LayerTableTest(string fileForRead)
        {
            Database database = null;
            // Only the length is checked, so an empty string chooses the new-drawing branch.
            if (fileForRead.Length > 0)
            {
                database = CreateDatabase(false, true);
                database.ReadDwgFile(GetFileForRead(fileForRead), FileOpenMode.OpenForReadAndAllShare, false, "");
            }
            else
            {
                database = CreateDatabase(true, true);
            }
            TransactionManager manager = database.TransactionManager;
            using (Transaction transaction = manager.StartTransaction())
            {
                int num = 0;
                // The current space is held open only so it can be passed to AddLayer in the loop
                // at the end.
                using (BlockTableRecord btr = (BlockTableRecord)manager.GetObject(database.CurrentSpaceId, OpenMode.ForRead, false))
                {
                using (LayerTable lt = (LayerTable)manager.GetObject(database.LayerTableId, OpenMode.ForWrite, false))
                {
                    lt.GenerateUsageData();
                    foreach (ObjectId ids in lt)
                    {
                        // Post-increment prints 0 for the first layer, so the last number printed
                        // is one less than the layer count.
                        WriteLine("counter = {0}", num++);
                        using (LayerTableRecord ltr = (LayerTableRecord)ids.Open(OpenMode.ForRead))
                        {
                            PrintAllProps(ltr, true);
                        }
                    }
                    lt.GenerateUsageData();
                    WriteLine("/---------------LayerTable.IncludingHidden------------------/");
                    // Both views are separate table objects, each disposed right after printing.
                    using (LayerTable r = lt.IncludingHidden)
                        PrintAllProps(r, true);
                    WriteLine("/---------------LayerTable.IncludingHidden------------------/");
                    WriteLine("/---------------LayerTable.SkippingReconciled------------------/");
                    using (LayerTable r2 = lt.SkippingReconciled)
                        PrintAllProps(r2, true);
                    WriteLine("/---------------LayerTable.SkippingReconciled------------------/");
                    using (LayerTableRecord ltr = new LayerTableRecord())
                    {
                        ltr.Name = "TestLayer1";
                        // TestLayer1 gets only a name and otherwise keeps every default.
                        lt.Add(ltr);
                    }
                    using (LayerTableRecord ltr = new LayerTableRecord())
                    {
                        ltr.Name = "TestLayer";
                        // Properties are set after Add, on the record that is already in the
                        // table.
                        lt.Add(ltr);
                        ltr.Color = Color.FromColor(System.Drawing.Color.Gold);
                        ltr.IsFrozen = true;
                        ltr.IsReconciled = true;
                        // A chained assignment sets all four flags to false.
                        ltr.IsLocked = ltr.IsOff = ltr.IsPlottable = ltr.IsHidden = false;
                        ltr.LineWeight = LineWeight.LineWeight020;
                        ltr.Description = "TestLayer Description";
                        ltr.ViewportVisibilityDefault = true;
                        ltr.Transparency = new Transparency(200);
                        // For each viewport record, an existing override set is printed. Otherwise
                        // the override object is fetched, given transparency 100 with its override
                        // flag on, and checked on that same object.
                        using (ViewportTable vpt = (ViewportTable)manager.GetObject(database.ViewportTableId, OpenMode.ForRead, false))
                            foreach (ObjectId id in vpt)
                                if (ltr.HasViewportOverrides(id))
                                {
                                    LayerViewportProperties prop = ltr.GetViewportOverrides(id);
                                    PrintAllProps(prop, true);
                                }
                                else
                                {
                                    LayerViewportProperties prop = ltr.GetViewportOverrides(id);
                                    prop.IsTransparencyOverridden = true;
                                    prop.Transparency = new Transparency(100);
                                    Assert(prop.Transparency == new Transparency(100));
                                    Assert(prop.IsTransparencyOverridden);
                                }
                        PrintAllProps(ltr, true);
                    }
                    // Runs inside this transaction, which Add_LinetypeTableRecord needs because it
                    // opens the linetype table through the transaction manager. This also creates
                    // the two text styles.
                    ObjectId linetypeId1 = Add_LinetypeTableRecord("QUALENIX", database);
                    using (LayerTableRecord ltr = new LayerTableRecord())
                    {
                        ltr.Name = "TestLayer3";
                        ltr.LinetypeObjectId = linetypeId1;
                        ltr.RemoveAllOverrides();
                        lt.Add(ltr);
                        // Add_MaterialTest commits its own nested transaction before returning.
                        // The material is disposed here once its id has been assigned to the layer
                        // and checked.
                        Material material = Add_MaterialTest(database, manager);
                        ltr.MaterialId = material.ObjectId;
                        Assert(ltr.MaterialId == material.ObjectId, string.Format("Error LayerTableRecord.MaterialId - {0}, Material.ObjectId - {1}", ltr.MaterialId, material.ObjectId));
                        material.Dispose();
                    }
                }
                    // Runs after the layer table's using block has closed; AddLayer opens the
                    // table itself. The names run from "0xxx" to "999xxx", and every call scans
                    // the whole growing table, so the work grows with the square of the count.
                    for (int i = 0; i < 1000; i++)
                    {
                        AddLayer(i.ToString() + "xxx", btr);
                    }
                }
                transaction.Commit();
            }
            SaveAs(database, "LayerTable_");
            database.Dispose();
        }
        private void SolidTest()
        {
            // Builds four Solid entities in a new drawing: one from four points, two from three
            // points, and one filled by index. It appends each to the current space and prints
            // their points, normals and thickness. It then commits, saves and disposes.
            Database database = CreateDatabase(true, true);
            TransactionManager manager = database.TransactionManager;
            using (Transaction transaction = manager.StartTransaction())
            {
                BlockTableRecord record = database.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
                try
                {
                    OdPoint3d pt1 = new OdPoint3d(3, 0, 0);
                    OdPoint3d pt2 = new OdPoint3d(5, 0, 0);
                    OdPoint3d pt3 = new OdPoint3d(3, 2, 0);
                    OdPoint3d pt4 = new OdPoint3d(5, 2, 0);

                    using (Solid s1 = new Solid(pt1, pt2, pt3, pt4))
                    {
                        // The three-point constructor is used here. GetPointAt(3) below still
                        // prints a fourth point for s3.
                        using (Solid s3 = new Solid(new OdPoint3d(2, 0, 0), new OdPoint3d(2, 2, 0), new OdPoint3d(0, 2, 0)))
                        {
                            record.AppendEntity(s1);
                            manager.AddNewlyCreatedDBObject(s1, true);
                            record.AppendEntity(s3);
                            manager.AddNewlyCreatedDBObject(s3, true);
                            // Normal and thickness are set after the entity has been appended and
                            // registered.
                            s3.Normal = OdGeVector3d.ZAxis;
                            s3.Thickness = 2;
                            WriteLine("Solid.GetPointAt(0) = {0}", s3.GetPointAt(0));
                            WriteLine("Solid.GetPointAt(1) = {0}", s3.GetPointAt(1));
                            WriteLine("Solid.GetPointAt(2) = {0}", s3.GetPointAt(2));
                            WriteLine("Solid.GetPointAt(3) = {0}", s3.GetPointAt(3));
                            WriteLine("Solid.Normal = {0}", s3.Normal);
                            WriteLine("Solid.Thickness = {0}", s3.Thickness);
                            PrintAllProps(s1, true);
                            PrintAllProps(s3, true);
                            using (Solid s2 = new Solid())
                            {
                                // Only indices 0 to 2 are set, yet index 3 is printed below,
                                // showing the default for the unset corner.
                                s2.SetPointAt(0, new OdPoint3d(2, 4, 0));
                                s2.SetPointAt(1, new OdPoint3d(5, 3, 0));
                                s2.SetPointAt(2, new OdPoint3d(5, 8, 0));
                                s2.Normal = OdGeVector3d.YAxis;
                                s2.Thickness = 1;
                                WriteLine("Solid.Normal = {0}", s2.Normal.ToString());
                                WriteLine("Solid.GetPointAt(0) = {0}", s2.GetPointAt(0).ToString());
                                WriteLine("Solid.GetPointAt(1) = {0}", s2.GetPointAt(1).ToString());
                                WriteLine("Solid.GetPointAt(2) = {0}", s2.GetPointAt(2).ToString());
                                WriteLine("Solid.GetPointAt(3) = {0}", s2.GetPointAt(3).ToString());
                                PrintAllProps(s2, true);
                                record.AppendEntity(s2);
                                manager.AddNewlyCreatedDBObject(s2, true);
                                using (Solid s4 = new Solid(new OdPoint3d(7, 0, 0), new OdPoint3d(7, 2, 0), new OdPoint3d(0, 2, 0)))
                                {
                                    record.AppendEntity(s4);
                                    manager.AddNewlyCreatedDBObject(s4, true);
                                    s3.Normal = OdGeVector3d.XAxis;
                                    s3.Thickness = 1;
                                    WriteLine("Solid.Normal = {0}", s4.Normal.ToString());
                                    WriteLine("Solid.GetPointAt(0) = {0}", s4.GetPointAt(0).ToString());
                                    WriteLine("Solid.GetPointAt(1) = {0}", s4.GetPointAt(1).ToString());
                                    WriteLine("Solid.GetPointAt(2) = {0}", s4.GetPointAt(2).ToString());
                                    WriteLine("Solid.GetPointAt(3) = {0}", s4.GetPointAt(3).ToString());
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The current space record is disposed in finally before the commit.
                    if (record != null)
                        record.Dispose();
                }
                transaction.Commit();
            }
            SaveAs(database, "SolidTest_");
            database.Dispose();
        }

        /// <summary>
        /// TestCore's CreateDatabase and SaveAs, for the tests that call them on this instance.
        /// </summary>
        internal new Database CreateDatabase(bool buildDefaultDrawing, bool noDocument)
        {
            // Calls the static base method through the class name. An unqualified call here would
            // bind to this hiding member and call itself.
            return TestCore.CreateDatabase(buildDefaultDrawing, noDocument);
        }

        internal new void SaveAs(Database db, string fileName)
        {
            // Qualified for the same reason as CreateDatabase above.
            TestCore.SaveAs(db, fileName);
        }
    }

}

namespace TD_MgdTest
{
    using System;
    using System.Reflection;
    using Db = Teigha.DatabaseServices;

    internal partial class Test : TestCore
    {
        /// <summary>
        /// Builds an MText with fixed formatted contents, height 3 and width 10. It appends the
        /// text to btr and registers it with tm, so the caller must have a transaction open on that
        /// manager. Returns the id from AppendEntity.
        /// </summary>
        ObjectId AddMText(TransactionManager tm, BlockTableRecord btr, String text)
        {
            MText mtext0 = new MText();
            // The first width change gives "First part" a width factor of 1.1. Underline is then
            // switched on, and a second width change gives "Second part" a width factor of 1.5.
            mtext0.Contents = MText.WidthChange + "1.1;First part" + MText.UnderlineOn + MText.WidthChange + "1.5;Second part";
            WriteLine(String.Format("MText.Contents = {0}", mtext0.Contents));
            mtext0.Height = 3;
            mtext0.Width = 10;
            // Append first, then register with the transaction, the same order used by the other
            // entity tests.
            ObjectId mtextId = btr.AppendEntity(mtext0);
            tm.AddNewlyCreatedDBObject(mtext0, true);
            return mtextId;
        }

    /// <summary>
    /// Gives the viewport named "*Active" an image background. It stores a new dictionary
    /// "NEW_BACKGROUND" in the named objects dictionary, and inside it an ImageBackground under the
    /// key "BACKGROUND" that points at strImage. The method runs in its own transaction, which is
    /// committed even when no "*Active" viewport exists and nothing was changed.
    /// </summary>
    private static void SetImageBackground(Db.Database db, string strImage)
    {
      using (var trans = db.TransactionManager.StartTransaction())
      {
        var vt = (Db.ViewportTable)trans.GetObject(db.ViewportTableId, Db.OpenMode.ForRead);
        if (vt.Has("*Active"))
        {
          var dict = (Db.DBDictionary)trans.GetObject(db.NamedObjectsDictionaryId, Db.OpenMode.ForWrite);
          var d = new Db.DBDictionary();
          dict.SetAt("NEW_BACKGROUND", d);
          trans.AddNewlyCreatedDBObject(d, true);
          var ib = new Db.ImageBackground();
          ib.ImageFileName = strImage;
          TestCore.WriteLine("ImageBackground.ImageFileName = {0}", ib.ImageFileName);
          // SetAt returns the background's id; that id is what the viewport's Background property
          // receives below.
          Db.ObjectId id = d.SetAt("BACKGROUND", ib);
          trans.AddNewlyCreatedDBObject(ib, true);
          // The indexer looks up the active viewport's id by name. Only that record is opened for
          // write.
          var vtr = (Db.ViewportTableRecord)trans.GetObject(vt["*Active"], Db.OpenMode.ForWrite);
          vtr.Background = id;
        }
        trans.Commit();
      }
    }

        private partial class TestDxfFiler : Teigha.DatabaseServices.DxfFiler
        {
            public override void WriteName(Teigha.DatabaseServices.DxfCode opCode, string value)
            {
                // MethodBase.GetCurrentMethod().Name yields the overriding method's own name, so
                // this line logs as "WriteName = value, DxfCode = code".
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value, opCode.ToString()));
            }

            public override bool AtSubclassData(string value)
            {
                WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, value));
                // Reports true for every subclass marker it is asked about, after logging the
                // marker.
                return true;
            }

            public override void WriteVector2d(Teigha.DatabaseServices.DxfCode opCode, Teigha.Geometry.Vector2d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, (value.ToString()), opCode.ToString(), precision));
            }

            public override void WriteVector3d(Teigha.DatabaseServices.DxfCode opCode, Teigha.Geometry.Vector3d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, (value.ToString()), opCode.ToString(), precision));
            }

            public override void WriteString(Teigha.DatabaseServices.DxfCode opCode, string value)
            {
                // Braces are turned into spaces, so "a{b}" is logged as "a b ". The result is
                // passed as WriteLine's first argument, which other calls in this file use as a
                // format string.
                String s = value.Replace("{", " ");
                s = s.Replace("}", " ");
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, s, opCode.ToString()));
            }

            public override void WriteResultBuffer(Teigha.DatabaseServices.ResultBuffer buffer)
            {
                WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, buffer.ToString()));
            }

            public override void WriteObjectId(Teigha.DatabaseServices.DxfCode opCode, ObjectId value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value, opCode.ToString()));
            }

            public override void WriteXDataStart()
            {
                WriteLine(String.Format("DxfFiler.WriteXDataStart"));
            }

            public override void WriteUInt16(Teigha.DatabaseServices.DxfCode opCode, ushort value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteUInt32(Teigha.DatabaseServices.DxfCode opCode, uint value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteUInt64(Teigha.DatabaseServices.DxfCode opCode, ulong value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteScale3d(Teigha.DatabaseServices.DxfCode opCode, Teigha.Geometry.Scale3d value,
                                     int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void PushBackItem()
            {
                WriteLine(String.Format("DxfFiler.PushBackItem"));
            }

            public override void SetError(string format, string[] values)
            {
                // Calling ToString on a string array gives the array's type name, so the log shows
                // that name rather than the individual values.
                WriteLine(String.Format("DxfFiler.SetError String = {0}, values = {1}", format, values.ToString()));
            }

            public override void SetError(Teigha.Runtime.ErrorStatus value, string format, string[] values)
            {
                WriteLine(String.Format("DxfFiler.SetError Error = {0}, String = {1}, values = {2}", value.ToString(), format, values.ToString()));
            }

            public override void ResetFilerStatus()
            {
                WriteLine(String.Format("DxfFiler.ResetFilerStatus"));
            }

            public override void HaltAtClassBoundaries(bool value)
            {
                WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, value.ToString()));
            }

            /// <summary>
            /// Returns 1 without logging anything.
            /// </summary>
            public override int RewindFiler()
            {
                return 1;
            }

            public override void WritePoint2d(Teigha.DatabaseServices.DxfCode opCode, Point2d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void WritePoint3d(Teigha.DatabaseServices.DxfCode opCode, Point3d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void WriteEmbeddedObjectStart()
            {
                WriteLine(String.Format("DxfFiler.WriteEmbeddedObjectStart"));
            }

            public override void WriteByte(Teigha.DatabaseServices.DxfCode opCode, byte value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteInt16(Teigha.DatabaseServices.DxfCode opCode, short value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteInt32(Teigha.DatabaseServices.DxfCode opCode, int value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteInt64(Teigha.DatabaseServices.DxfCode opCode, long value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteBytes(Teigha.DatabaseServices.DxfCode opCode, byte[] value)
            {
                // As with the string array above, ToString on a byte array logs the type name, not
                // the bytes.
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            /// <summary>
            /// Returns a new, empty buffer on every call, without logging.
            /// </summary>
            public override Teigha.DatabaseServices.ResultBuffer ReadResultBuffer()
            {
                Teigha.DatabaseServices.ResultBuffer rb = new Teigha.DatabaseServices.ResultBuffer();
                return rb;
            }

            public override void WriteDouble(Teigha.DatabaseServices.DxfCode opCode, double value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void WriteHandle(Teigha.DatabaseServices.DxfCode opCode, Teigha.DatabaseServices.Handle value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteBoolean(Teigha.DatabaseServices.DxfCode opCode, bool value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            /// <summary>
            /// The getter always reports OK. The setter only logs; it does not store the value, so
            /// a later read still gives OK.
            /// </summary>
            public override Teigha.Runtime.ErrorStatus FilerStatus
            {
                get
                {
                    // In a property accessor, GetCurrentMethod().Name is the accessor's own method
                    // name, so this logs "get_FilerStatus".
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return ErrorStatus.OK;
                }
                set
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                }
            }

            /// <summary>
            /// The setter logs the value without keeping it, so the getter keeps returning 0 even
            /// after a set.
            /// </summary>
            public override int Precision
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return 0;
                }
                set
                {
                    WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, value.ToString()));
                }
            }

            /// <summary>
            /// Never reports end of file, so a reader that loops until this turns true would not
            /// stop on this flag.
            /// </summary>
            public override bool AtEndOfFile
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return false;
                }
            }

            /// <summary>
            /// Always false, so no extended data is ever reported.
            /// </summary>
            public override bool AtExtendedData
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return false;
                }
            }

            /// <summary>
            /// Always false, like AtEndOfFile.
            /// </summary>
            public override bool AtEndOfObject
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return false;
                }
            }

            /// <summary>
            /// Always reports position 0, and Seek below does not change it.
            /// </summary>
            public override Int64 Position
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return 0;
                }
            }

            /// <summary>
            /// The filer always reports itself as a copy filer.
            /// </summary>
            public override Teigha.DatabaseServices.FilerType FilerType
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return Teigha.DatabaseServices.FilerType.CopyFiler;
                }
            }
        }

        private partial class TestDxfFiler : DxfFiler
        {
            /// <summary>
            /// Keeps no reference to the database; the filer holds no state at all.
            /// </summary>
            public TestDxfFiler(Database db)
            {
            }
            public override ObjectId ReadObjectId()
            {
                // Each read override logs a fixed label and returns a default value. Formatting
                // the label with an empty argument array leaves it unchanged.
                WriteLine(string.Format("DwgFiler.ReadObjectId", Array.Empty<object>()), Array.Empty<object>());
                return new ObjectId();
            }
            public override double ReadAngle()
            {
                WriteLine(string.Format("DwgFiler.ReadAngle", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override bool ReadBoolean()
            {
                WriteLine(string.Format("DwgFiler.ReadBoolean", Array.Empty<object>()), Array.Empty<object>());
                return false;
            }
            public override byte ReadByte()
            {
                WriteLine(string.Format("DwgFiler.ReadByte", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override void ReadBytes(byte[] value)
            {
                WriteLine(string.Format("DwgFiler.ReadBytes", Array.Empty<object>()), Array.Empty<object>());
            }
            public override double ReadDouble()
            {
                WriteLine(string.Format("DwgFiler.ReadDouble", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override Handle ReadHandle()
            {
                WriteLine(string.Format("DwgFiler.ReadHandle", Array.Empty<object>()), Array.Empty<object>());
                return new Handle();
            }
            public override short ReadInt16()
            {
                WriteLine(string.Format("DwgFiler.ReadInt16", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override int ReadInt32()
            {
                WriteLine(string.Format("DwgFiler.ReadInt32", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override long ReadInt64()
            {
                WriteLine(string.Format("DwgFiler.ReadInt64", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override Point2d ReadPoint2d()
            {
                WriteLine(string.Format("DwgFiler.Point2d", Array.Empty<object>()), Array.Empty<object>());
                return new Point2d();
            }
            public override Point3d ReadPoint3d()
            {
                WriteLine(string.Format("DwgFiler.Point3d", Array.Empty<object>()), Array.Empty<object>());
                return new Point3d();
            }
            public override Scale3d ReadScale3d()
            {
                WriteLine(string.Format("DwgFiler.Scale3d", Array.Empty<object>()), Array.Empty<object>());
                return new Scale3d();
            }
            public override string ReadString()
            {
                WriteLine(string.Format("DwgFiler.ReadString", Array.Empty<object>()), Array.Empty<object>());
                // Returns null, not an empty string, so callers must handle null.
                return null;
            }
            public override ushort ReadUInt16()
            {
                WriteLine(string.Format("DwgFiler.ReadUInt16", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override uint ReadUInt32()
            {
                WriteLine(string.Format("DwgFiler.ReadUInt32", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override ulong ReadUInt64()
            {
                WriteLine(string.Format("DwgFiler.ReadUInt64", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override Vector2d ReadVector2d()
            {
                WriteLine(string.Format("DwgFiler.ReadVector2d", Array.Empty<object>()), Array.Empty<object>());
                return new Vector2d();
            }
            public override Vector3d ReadVector3d()
            {
                WriteLine(string.Format("DwgFiler.ReadVector3d", Array.Empty<object>()), Array.Empty<object>());
                return new Vector3d();
            }
            /// <summary>
            /// Logs only; the offset and method are ignored and Position stays 0.
            /// </summary>
            public override void Seek(long offset, int method)
            {
                WriteLine(string.Format("DwgFiler.Seek", Array.Empty<object>()), Array.Empty<object>());
            }
            /// <summary>
            /// MethodInfo.GetCurrentMethod is the same static method reached through the derived
            /// type. It logs "WriteAngle" with the value, code and precision.
            /// </summary>
            public override void WriteAngle(DxfCode opCode, double value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}",
                                        MethodInfo.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision), Array.Empty<object>());
            }
        }
    }
}
