/*
 * Runs Teigha database operations as separate test methods of the partial Test class: converting a
 * spline to polylines, inserting and setting up dynamic block references, building a solid and
 * reading its extents, mapping a System.Drawing colour onto an entity, comparing subentity ids,
 * intersecting polylines, exporting to PDF, evaluating fields, cloning blocks between databases
 * and binding resolved xrefs. Most tests create or read a database, open the block table and a
 * space inside a transaction, append or change entities, commit, and then save the drawing.
 * UserColor_Test reaches UserSetEntityColor through UserFillRectangle, and DynamicBlockClonning
 * hands its work to UpdateDBlockAndWriteToDest.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Diagnostics; // To test perf issues
using System.IO;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Export_Import;
using Teigha.GraphicsSystem;
using Teigha.Geometry;
using Teigha.Runtime;
using Color = Teigha.Colors.Color;
using Drawing_Color = System.Drawing.Color;
using SystemException = System.Exception;
using Transaction = Teigha.DatabaseServices.Transaction;

#pragma warning disable 1591

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    /// <summary>
    /// Converts one default spline with six different ToPolyline and ToPolylineWithPrecision calls,
    /// appends all six results to model space and saves the drawing.
    /// </summary>
    public void CurveToPolyline_Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        TransactionManager tm = db.TransactionManager;
        using (Transaction trans = tm.StartTransaction())
        {
          using (BlockTable blktbl = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord modelSpaceBlkRec = (BlockTableRecord)tm.GetObject(blktbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
            {
              // No fit or control points are added, only database defaults, so every conversion
              // below starts from this default curve.
              Curve testSpline = new Spline();
              ((Spline)testSpline).SetDatabaseDefaults(db);
              Polyline curveToPoly = (Polyline)testSpline.ToPolyline();
              Polyline curveToPoly2 = (Polyline)testSpline.ToPolylineWithPrecision(1);
              Polyline curveToPoly3 = (Polyline)testSpline.ToPolyline(5);
              // This call's result is cast to Polyline2d rather than Polyline, so the cast throws
              // InvalidCastException if a different polyline type comes back.
              Polyline2d curveToPoly4 = (Polyline2d)testSpline.ToPolyline(true, false);
              Polyline curveToPoly5 = (Polyline)testSpline.ToPolyline(5, false, true);
              Polyline curveToPoly6 = (Polyline)testSpline.ToPolylineWithPrecision(1, true, true);

              // Each converted polyline is new and not yet in the database. It gets the database
              // defaults, is appended to model space and is then registered with the transaction,
              // so the commit keeps it.
              curveToPoly.SetDatabaseDefaults(db);
              modelSpaceBlkRec.AppendEntity(curveToPoly);
              trans.AddNewlyCreatedDBObject(curveToPoly, true);

              curveToPoly2.SetDatabaseDefaults(db);
              modelSpaceBlkRec.AppendEntity(curveToPoly2);
              trans.AddNewlyCreatedDBObject(curveToPoly2, true);

              curveToPoly3.SetDatabaseDefaults(db);
              modelSpaceBlkRec.AppendEntity(curveToPoly3);
              trans.AddNewlyCreatedDBObject(curveToPoly3, true);

              curveToPoly4.SetDatabaseDefaults(db);
              modelSpaceBlkRec.AppendEntity(curveToPoly4);
              trans.AddNewlyCreatedDBObject(curveToPoly4, true);

              curveToPoly5.SetDatabaseDefaults(db);
              modelSpaceBlkRec.AppendEntity(curveToPoly5);
              trans.AddNewlyCreatedDBObject(curveToPoly5, true);

              curveToPoly6.SetDatabaseDefaults(db);
              modelSpaceBlkRec.AppendEntity(curveToPoly6);
              trans.AddNewlyCreatedDBObject(curveToPoly6, true);
            }
          }
          // The commit comes after the using blocks have closed the block table and model space,
          // and before the save, so the saved file holds the six new entities.
          trans.Commit();
        }
        // The save writes the converted entities in the current DWG version. The file is deleted
        // right away, because nothing here reads it back.
        db.SaveAs(TestAux.OutputDirectory + "CurveToPolyline_Test.dwg", DwgVersion.Current);
        File.Delete(TestAux.OutputDirectory + "CurveToPolyline_Test.dwg");
      }
    }

    /// <summary>
    /// Reads a sample drawing and inserts a reference to a named block at the origin of model
    /// space. It gives the reference a colour, a uniform scale and two dynamic property values,
    /// saves and deletes the result, and logs the elapsed time.
    /// </summary>
    public void BlockCopyPaste_Test()
    {
        // The stopwatch runs through file reading, block insertion, the save and the delete, and
        // the total is logged at the end.
        var watch = new System.Diagnostics.Stopwatch();
        watch.Start();

        string filename = GetFileForRead("Copy Paste 1.dwg", "*.dwg");
        using (Database db = CreateDatabase(false, true))
        {
          db.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, false, "", false);
          // The name is looked up in the block table of the drawing read above, not of a new
          // database.
          string BlkCur = "PLS_Repere_cable_T2";
            // Загрузим GripPoints.rx для задания динамических свойств
            SystemObjects.DynamicLinker.LoadApp("GripPoints", false, false);

            ObjectId blkCurId, blkInsId;

            // Вставка блока из странного пути.
            using (Transaction trWork = db.TransactionManager.StartTransaction())
            {
                using (BlockTable blktbl = (BlockTable)trWork.GetObject
                                 (db.BlockTableId, OpenMode.ForRead, false))
                {
                    blkCurId = blktbl[BlkCur];
                    using (BlockTableRecord modelSpaceBlkRec = (BlockTableRecord)
                                 trWork.GetObject(blktbl[BlockTableRecord.ModelSpace],
                                                            OpenMode.ForWrite))
                    {
                        // The reference is built at the origin from the block's id. AppendEntity
                        // returns its new ObjectId, which is used below to open the same entity
                        // again for write.
                        using (BlockReference blkCurRef = new BlockReference(new Point3d(0.0, 0.0, 0.0), blkCurId))
                        {
                            blkInsId = modelSpaceBlkRec.AppendEntity(blkCurRef);
                            blkCurRef.Layer = "0";

                            blkCurRef.Color = Color.FromColorIndex(ColorMethod.ByAci, 129);

                            using (BlockReference blkInsRefCur = (BlockReference)blkInsId.GetObject(
                                        OpenMode.ForWrite, false, true))
                            {
                                double blk_scale = 0.0;

                                blk_scale = 14.0;

                                // The same factor, 14, is used on all three axes, so the block is
                                // scaled uniformly.
                                blkInsRefCur.ScaleFactors = new Scale3d(
                                                     blk_scale, blk_scale, blk_scale);
                                // PosAngle picks the branch below. With 20, "PositionAxe Y" is set
                                // to 20 and "PositionAngle Y" to 17. With zero or a negative value
                                // the else branch adds 3 instead, so -20 gives -20 and -17.
                                double PosAngle = 20.0;
                                using (DynamicBlockReferencePropertyCollection pc = blkInsRefCur.
                                                DynamicBlockReferencePropertyCollection)
                                {
                                    // Properties are matched by exact name, so any property with
                                    // another name keeps its value. The loop always walks the
                                    // whole collection.
                                    foreach (DynamicBlockReferenceProperty prop in pc)
                                    {
                                        if (PosAngle > 0.0)
                                        {
                                            if (prop.PropertyName == "PositionAxe Y")
                                                prop.Value = PosAngle;

                                            if (prop.PropertyName == "PositionAngle Y")
                                                prop.Value = PosAngle - 3.0;
                                        }
                                        else
                                        {
                                            if (prop.PropertyName == "PositionAxe Y")
                                                prop.Value = PosAngle;

                                            if (prop.PropertyName == "PositionAngle Y")
                                                prop.Value = PosAngle + 3.0;
                                        }
                                    }
                                }
                        }
                      }
                    }
                }
                trWork.Commit();
            }
            db.SaveAs(TestAux.OutputDirectory + "BlockCopyPaste_Test.dwg", DwgVersion.Current);
            File.Delete(TestAux.OutputDirectory + "BlockCopyPaste_Test.dwg");
        }
        watch.Stop();
        TimeSpan ts = watch.Elapsed;
        // Logs the total time in milliseconds since the stopwatch started, which covers the whole
        // test.
        WriteToLog("helperDevice.Update() is done in " + ts.TotalMilliseconds.ToString() + "milliseconds");
    }

    /// <summary>
    /// Creates a box Solid3d in the current space, colours it red, sets a transparency, applies a
    /// transform and then reads its geometric extents.
    /// </summary>
    void SolidGeometricExtents_Test()
    {
      using (Database database = CreateDatabase(true, true))
      {
        // The module is loaded before any Solid3d is created, because CreateBox and
        // GeometricExtents run after it.
        SystemObjects.DynamicLinker.LoadApp("ModelerGeometry", false, false);
        using (Transaction t = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord btr = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite, false, true))
          {
            using (Solid3d solid = new Solid3d())
            {
              ((Entity)solid).SetDatabaseDefaults(database);
              solid.CreateBox(-1, -2, -3);
              btr.AppendEntity(solid);
              solid.Color = Color.FromRgb(255, 0, 0);
              solid.Transparency = new Transparency(7);
              solid.TransformBy(new Matrix3d());
              // The extents are read after the colour, transparency and transform changes, but the
              // value is not checked or stored.
              Extents3d ext = solid.GeometricExtents;
            }
          }

          t.Commit();
        }
      }
    }

    /// <summary>
    /// Converts a System.Drawing colour to an entity colour. Only the exact value with alpha 254
    /// and R, G and B all 255 is turned into plain white with ACI index 7. Any other value, alpha
    /// included, keeps the Color.FromColor result, so FromArgb(100, 252, 252, 252) stays as given.
    /// </summary>
    void UserSetEntityColor(Entity entity, Drawing_Color color)
    {
      entity.Color = Color.FromColor(color);
      if ((color.A == 254) && (color.R == 255) && (color.G == 255) && (color.B == 255))
      {
        entity.Color = Color.FromColor(Drawing_Color.White);
        // ColorIndex is set last, so the entity ends with index 7 rather than the colour from the
        // line before.
        entity.ColorIndex = 7;
      }
    }

    /// <summary>
    /// Fills the rectangle with its lower left corner at (x, y) and the given width and height with
    /// a 2D solid in the brush's colour, added to the block in the transaction.
    /// </summary>
    void UserFillRectangle(Database database, BlockTableRecord btr, TransactionManager transMan, SolidBrush brush, double x, double y, double width, double height)
    {
      // The corners are passed as lower-left, lower-right, upper-left, upper-right, the order a 2D
      // solid needs to fill a rectangle rather than a bow-tie. For example, x=0, y=0, width=10,
      // height=10 gives (0,0), (10,0), (0,10), (10,10).
      Solid solid = new Solid(new Point3d(x, y, 0), new Point3d(x + width, y, 0), new Point3d(x, y + height, 0), new Point3d(x + width, y + height, 0));
      solid.SetDatabaseDefaults(database);
      // Only the brush's colour is used. The solid is registered through the TransactionManager
      // that is passed in, so a transaction must already be open when this is called.
      UserSetEntityColor(solid, brush.Color);
      btr.AppendEntity(solid);
      transMan.AddNewlyCreatedDBObject(solid, true);
    }

    /// <summary>
    /// Fills a 10 by 10 square at the origin of model space through UserFillRectangle, then saves
    /// and deletes the drawing.
    /// </summary>
    void UserColor_Test()
    {
      using (Database database = CreateDatabase(true, true))
      {
        TransactionManager transMan = database.TransactionManager;
        using (Transaction t = transMan.StartTransaction())
        {
          using (BlockTable block = (BlockTable)transMan.GetObject(database.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord btr = (BlockTableRecord)transMan.GetObject(block[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
            {
              // Alpha 100 with 252 in each channel does not match the alpha 254, all-255 case in
              // UserSetEntityColor, so the colour comes from Color.FromColor alone.
              Drawing_Color col = Drawing_Color.FromArgb(100, 252, 252, 252);
              UserFillRectangle(database, btr, transMan, new SolidBrush(col), 0, 0, 10, 10);
            }
          }
          t.Commit();
        }
        database.SaveAs(TestAux.OutputDirectory + "UserColor_Test.dwg", DwgVersion.Current);
        File.Delete(TestAux.OutputDirectory + "UserColor_Test.dwg");
      }
    }

    /// <summary>
    /// Checks that a SubentityId of Null type with a zero pointer is equal to itself through ==,
    /// through Equals, and when held as the ID of a subIdStructForSubentityId_Test value.
    /// </summary>
    void SubentityId_Test()
    {
      SubentityId subent = new SubentityId(SubentityType.Null, IntPtr.Zero);
      Assert(subent == subent);
      Assert(subent.Equals(subent));
      subIdStructForSubentityId_Test idStruct = new subIdStructForSubentityId_Test() { ID = subent };
      Assert(idStruct.Equals(idStruct));
    }

    /// <summary>
    /// The two polylines do not touch: one runs from (1,0) to (2,0) on the X axis and the other
    /// from (0,1) to (0,2) on the Y axis. With Intersect.ExtendBoth both are extended, so their
    /// lines cross at (0,0). The result is not asserted.
    /// </summary>
    void PolylineIntersection_Test()
    {
      // The intersection module is loaded before IntersectWith is called below.
      SystemObjects.DynamicLinker.LoadModule("ExEntityIntersection", false, false);
      Polyline poly1 = new Polyline();
      // The three zeros are the bulge, the start width and the end width, so each segment is
      // straight and has no width.
      poly1.AddVertexAt(0, new Point2d(1, 0), 0, 0, 0);
      poly1.AddVertexAt(1, new Point2d(2, 0), 0, 0, 0);
      Polyline poly2 = new Polyline();
      poly2.AddVertexAt(0, new Point2d(0, 1), 0, 0, 0);
      poly2.AddVertexAt(1, new Point2d(0, 2), 0, 0, 0);
      Point3dCollection intPoint = new Point3dCollection();
      poly1.IntersectWith(poly2, Intersect.ExtendBoth, intPoint, new IntPtr(0), new IntPtr(0));
    }

    /// <summary>
    /// Reads a drawing and sets plot style options and a style sheet on the current layout. It then
    /// exports the Model layout to PDF with 300 by 300 page parameters, and finally checks that
    /// BookmarksEnabled reads back each value set.
    /// </summary>
    void Question_Export_Import_ExportPDF_Test()
    {
      // The validator module is loaded before PlotSettingsValidator.Current is used below.
      SystemObjects.DynamicLinker.LoadModule("PlotSettingsValidator", false, false);
      string filePath = GetFileForRead("font_test.dwg", "*.dwg");

      using (Database database = CreateDatabase(false, true))
      {
        database.ReadDwgFile(filePath, FileOpenMode.OpenForReadAndAllShare, false, "", false);

        TransactionManager transMan = database.TransactionManager;
        using (Transaction t = transMan.StartTransaction())
        {
          // The current space is opened only to reach its layout through LayoutId.
          using (BlockTableRecord btr = (BlockTableRecord)t.GetObject(database.CurrentSpaceId, OpenMode.ForRead))
          {
            LayoutManager layoutMan = LayoutManager.Current;
            using (Layout curLay = (Layout)t.GetObject(btr.LayoutId, OpenMode.ForWrite))
            {
              curLay.PlotPlotStyles = true;
              curLay.PrintLineweights = false;
              curLay.ScaleLineweights = true;
              PlotSettingsValidator validator = PlotSettingsValidator.Current;
              // If the style sheet file is missing, a hint about where plot styles are looked up
              // is printed before the exception is thrown again. Other error statuses are thrown
              // again without the hint, so any failure ends the test.
              try
              {
                validator.SetCurrentStyleSheet(curLay, "monochrome.ctb");
              }
              catch (Teigha.Runtime.Exception e)
              {
                if (e.ErrorStatus == ErrorStatus.FileNotFound)
                {
                  Console.WriteLine("There should be environment variable set to the directory with acad plot styles.\nUsually it looks like \"C:\\Users\\UserName\\appdata\\roaming\\autodesk\\autocad 2018\\r22.0\\enu\\plotters\\plot styles\". If it cannot be found, set it up manually to system variables by address got in Program.cs in Main().");
                }
                throw e;
              }
            }
          }
          // The layout settings are committed before the export, which runs in its own
          // transaction.
          t.Commit();
        }

        using (mPDFExportParams param = new mPDFExportParams())
        {
          param.Database = database;
          using (Transaction t = transMan.StartTransaction())
          {
            // CreateAlways replaces any earlier file with the same name.
            using (FileStreamBuf stream = new FileStreamBuf("Question_Export_Import_ExportPDF_Test.pdf",
               false, FileShareMode.DenyNone, FileCreationDisposition.CreateAlways))
            {
              param.OutputStream = stream;

              param.Flags = PDFExportFlags.kEmbededTTF | PDFExportFlags.kASCIIHexEncoding | PDFExportFlags.kExportHyperlinks | PDFExportFlags.kUseHLR;
              param.EmbeddedOptimizedTTF = true;
              // GetFileNameWithoutExtension turns "test.pdf" into "test", which becomes the PDF
              // title.
              param.Title = Path.GetFileNameWithoutExtension("test.pdf");
              param.Author = "Brarevex";
              param.Subject = "Brarevex";
              param.Keywords = "Brarevex";
              param.Creator = "Brarevex";
              param.Producer = "Brarevex";
              param.UseHLR = false;

              param.ASCIIHEXEncodeStream = false;
              param.Color_Policy = ColorPolicy.kNoPolicy;

              param.Versions = PDFExportVersions.kPDFv1_5;
              param.SolidHatchesExportType = ExportHatchesType.kPdfPaths;

              PlotSettingsValidator validator = PlotSettingsValidator.Current;
              StringCollection layouts = new StringCollection();
              layouts.Add("Model");
              param.Layouts = layouts;
              PageParamsCollection pageParam = new PageParamsCollection();
              // Both page sizes parse to 300.0, and setParams receives them followed by four
              // zeros.
              double width = Double.Parse("300");
              double height = Double.Parse("300");
              PageParams pagePar = new PageParams();
              pagePar.setParams(width, height, 0, 0, 0, 0);
              pageParam.Add(pagePar);
              param.PageParams = pageParam;
              Teigha.Export_Import.Export_Import.ExportPDF(param);
            }
            // The transaction is aborted, so nothing opened during the export is written back to
            // the database.
            t.Abort();
          }
        }
        // A second parameter object, never exported, checks that the BookmarksEnabled setter and
        // getter agree for true and for false.
        using (mPDFExportParams param = new mPDFExportParams())
        {
          param.BookmarksEnabled = true;
          Assert(param.BookmarksEnabled);
          param.BookmarksEnabled = false;
          Assert(!param.BookmarksEnabled);
        }
      }
      File.Delete(TestAux.OutputDirectory + "Question_Export_Import_ExportPDF_Test.pdf");
    }

    //CORE-13226
    void DynamicBlockReferenceProperty_Test()
    {
      // Reads a drawing with dynamic blocks and finds the first dynamic block reference in model
      // space. Its "d1" property is doubled and the drawing is saved.
      string fileName = GetFileForRead("DynamicBlocks.dwg");
      using (Database database = CreateDatabase(false, false))
      {
        database.ReadDwgFile(fileName, FileShare.Read, true, "");
        TransactionManager tm = database.TransactionManager;
        using (Transaction trans = tm.StartTransaction())
        {
          using (BlockTable blockTable = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForRead))
          {
            using (BlockTableRecord msBtr = (BlockTableRecord)trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
            {
              foreach (ObjectId id in msBtr)
              {
                // Entities are opened with id.Open rather than through the transaction, and the
                // using block closes each one.
                using (Entity ent = (Entity)id.Open(OpenMode.ForRead))
                {
                  if (ent is BlockReference)
                  {
                    BlockReference bref = (BlockReference)ent;
                    if (bref.IsDynamicBlock)
                    {
                      WriteLine("Dynamic block {0}, DynamicBlockTableRecord = ({1})", bref.Name, bref.DynamicBlockTableRecord.Handle);
                      foreach (DynamicBlockReferenceProperty prop in bref.DynamicBlockReferencePropertyCollection)
                      {
                        if (prop.PropertyName == "d1")
                        {
                          // The value is unboxed as double, so a "d1" property that holds another
                          // type throws here. For example, 5.0 becomes 10.0.
                          prop.Value = ((double)prop.Value) * 2;
                        }
                      }
                      // The break stops the outer loop after the first dynamic reference, so later
                      // dynamic references are left unchanged.
                      break;
                    }
                  }
                }
              }
            }
          }
          trans.Commit();
        }

        SaveAs(database, "DynamicBlockReferenceProperty_Test.dwg");
      }
    }

    //CORE-13133
    //CORE-13135
    void TransactionsNotDeterministicDispose()
    {
      // Reads a drawing and finds an MText by handle. It evaluates the child fields of that
      // MText's TEXT field and then the field itself, and disposes every opened object by hand
      // before committing.
      using (Database database = CreateDatabase(false, true))
      {
        database.ReadDwgFile(GetFileForRead("TestUpdate.dwg"), FileOpenMode.OpenForReadAndAllShare, false, "");

        ObjectId mTextId;
        // If no object has this handle, Assert is called with false and the message.
        if (!database.TryGetObjectId(new Handle(119), out mTextId))
        {
          Assert(false, "Could not find mtext by handle in test file.");
        }

        using (Transaction t = database.TransactionManager.StartTransaction())
        {
          MText text = (MText)mTextId.GetObject(OpenMode.ForWrite);
          DBDictionary extDict = (DBDictionary)text.ExtensionDictionary.GetObject(OpenMode.ForRead);
          // The field is reached in steps: the MText's extension dictionary, then its ACAD_FIELD
          // entry, then the TEXT entry inside that.
          DBDictionary fieldsDict = (DBDictionary)extDict.GetAt("ACAD_FIELD").GetObject(OpenMode.ForRead);
          Field testField = (Field)fieldsDict.GetAt("TEXT").GetObject(OpenMode.ForWrite);
          // Each child field is evaluated before the parent field.
          foreach (Field child in testField.GetChildren())
          {
            child.Evaluate();
          }
          testField.Evaluate();
          // The objects are disposed inside the transaction, before Commit, in the same order they
          // were opened.
          text.Dispose();
          extDict.Dispose();
          fieldsDict.Dispose();
          testField.Dispose();
          t.Commit();
        }

        SaveAs(database, "TransactionsNotDeterministicDispose_Test.dwg");
      }
    }



    //CORE-16157
    void DynamicBlockClonning()
    {
      // Passes a door drawing, the property name "dspkm_thick" and the value 3 to
      // UpdateDBlockAndWriteToDest.
      string emptyfile = GetFileForRead("empty file.dwg");

      string block = GetFileForRead("DynamicDoor.dwg");

      UpdateDBlockAndWriteToDest(emptyfile, block, "dspkm_thick", 3);
    }
    #region
    /// <summary>
    /// Copies the blocks of a block file into a new database and inserts a reference to the first
    /// copied block in model space. It sets one named dynamic property on that reference and saves
    /// the result.
    /// </summary>
    public void UpdateDBlockAndWriteToDest(string currentDwgPath, string blockFliePath, string PropertyName, double PropertyValue)
    {

      // The destination database and its transaction are handled without using blocks. At the end
      // they are committed, disposed and saved in a fixed order.
      Database currentDatabase = new Database(true, false);
      Transaction currentTransaction = currentDatabase.TransactionManager.StartTransaction();
      // The destination block table is opened for write because its ObjectId is the owner that
      // receives the clones.
      BlockTable bt = currentDatabase.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable;

      {
        Database workingDatabase = new Database(false, false);
        workingDatabase.ReadDwgFile(blockFliePath, FileOpenMode.OpenForReadAndAllShare, false, null);
        ObjectId bttrnewId;

        using (Transaction tr2 = workingDatabase.TransactionManager.StartTransaction())
        {
          BlockTable bt2 = workingDatabase.BlockTableId.GetObject(OpenMode.ForRead) as BlockTable;
          ObjectIdCollection idcol = new ObjectIdCollection();

          foreach (ObjectId id in bt2)
          {
            BlockTableRecord btr = tr2.GetObject(id, OpenMode.ForRead) as BlockTableRecord;
            // Only block records that have a preview icon and are not layouts are collected, so
            // model space and paper space are never cloned.
            if (btr.HasPreviewIcon && !btr.IsLayout)
              idcol.Add(id);
          }

          // The mapping targets currentDatabase, so after cloning idMap[sourceId].Value is the id
          // of the copy there.
          IdMapping idMap = new IdMapping();
          idMap.DestinationDatabase = currentDatabase;

          // DuplicateRecordCloning.Replace overwrites any block of the same name that already
          // exists in the destination.
          workingDatabase.WblockCloneObjects(idcol, bt.ObjectId, idMap, DuplicateRecordCloning.Replace, false);
          // The new id is read before idMap is disposed. idcol[0] is the first block the loop
          // collected.
          bttrnewId = idMap[idcol[0]].Value;
          idMap.Dispose();
          tr2.Commit();

        }

        BlockReference br = new BlockReference(new Point3d(0, 0, 0), bttrnewId);
        ObjectId idBtr = bt[BlockTableRecord.ModelSpace];
        BlockTableRecord currentSpace = currentTransaction.GetObject(idBtr, OpenMode.ForWrite, true) as BlockTableRecord;
        currentSpace.AppendEntity(br);
        // Database defaults are applied after AppendEntity has already put the reference into
        // currentDatabase.
        br.SetDatabaseDefaults(currentDatabase);

        DynamicBlockReferencePropertyCollection dm = br.DynamicBlockReferencePropertyCollection;
        foreach (DynamicBlockReferenceProperty prop in dm)
        {
          if (prop != null)
          {
            // A property is skipped unless its name matches, its units type is not NoUnits and it
            // is not read-only. The first property that passes all three gets the value and ends
            // the loop; for example, a writable "dspkm_thick" with a distance unit receives 3.
            if (prop.PropertyName != PropertyName || prop.UnitsType == DynamicBlockReferencePropertyUnitsType.NoUnits || prop.ReadOnly == true)
            {
              continue;
            }
            else
            {
              prop.Value = PropertyValue;
              break;
            }
          }
        }
        // bt is disposed first, then the transaction is committed and disposed, and only after
        // that is the database saved.
        bt.Dispose();
        currentTransaction.Commit();
        currentTransaction.Dispose();
        // The file name is relative, so the drawing is written to the process's current directory
        // rather than TestAux.OutputDirectory.
        currentDatabase.SaveAs("UpdateDBlockAndWriteToDest.dwg", DwgVersion.Current);

        currentDatabase.Dispose();
        workingDatabase.Dispose();
      }
    }
    #endregion

    /// <summary>
    /// Reads a drawing from a fixed absolute path, resolves its external references and binds each
    /// resolved xref block with its own call, then saves the drawing.
    /// </summary>
    void AppCrashOnXrefBind_Test()
    {
      using (Database database = new Database(false, false))
      {
        database.ReadDwgFile("C:\\Users\\DevUser\\Desktop\\SUP-10950\\Main.dwg", FileOpenMode.OpenForReadAndWriteNoShare, true, "");
        // CloseInput(true) reads in the rest of the file and releases the source drawing before
        // the xrefs are resolved and the database is saved under another name.
        database.CloseInput(true);
        using (var trans = database.TransactionManager.StartTransaction())
        {
          database.ResolveXrefs(true, false);
          using (BlockTable bt = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForWrite, false))
          {
            foreach (ObjectId id in bt)
            {
              // The as cast gives null for any object that is not a BlockTableRecord, and that
              // entry is skipped.
              BlockTableRecord btr = trans.GetObject(id, OpenMode.ForWrite) as BlockTableRecord;
              if (btr == null) continue;
              if (btr.IsFromExternalReference && btr.IsResolved)
              {
                // Each resolved xref is bound on its own, with a one-element collection, while the
                // block table loop is still running.
                database.BindXrefs(new ObjectIdCollection() { id }, false);
              }
            }
          }
          trans.Commit();
        }
        database.SaveAs("AppCrashOnXrefBind_Test.dwg", DwgVersion.Current);
      }
    }
  }
}
