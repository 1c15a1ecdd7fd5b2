/*
 * Runs a set of test methods on the partial Test class against the Teigha .NET database API. Each
 * test builds a Database through CreateDatabase and loads a sample drawing found by
 * GetFileForRead, or starts from a new database. It then walks or edits objects inside a
 * transaction, checks results with Assert and logs with WriteToLog. Several tests commit and then
 * write the database out through the SaveAs helper. PaperToModelspace_Test relies on
 * formTransformationMatrix to map a paper space line into model space. Multithreading_Test drives
 * TryOnDwgFiles, which starts one task per drawing, and each task runs openTestMultithreadingFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

//This a test source file for several features of TD
namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    //this test checks that we can get block references located inside another blockReference
    //as it is expected
    public void BlockReference_Test()
    {
      // The sample drawing must hold only block references in model space, whose definitions hold
      // block references to definitions made only of circles; each level is checked with an assert
      // below.
      string sDestFile = GetFileForRead("block reference in block reference.dwg");

      // The positional arguments are forExcel and readOnly, as the named-argument calls further
      // down show.
      using (Database db = CreateDatabase(false, false))
      {
        // The drawing is loaded before the transaction starts, because the block table that the
        // transaction opens comes from this file.
        db.ReadDwgFile(sDestFile, FileShare.Read, true, "");

        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          using (BlockTable blockTable
            = (BlockTable)transaction.GetObject(db.BlockTableId, OpenMode.ForRead))
          {
            using (BlockTableRecord record
              = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace],
              OpenMode.ForWrite))
            {
              // Every model space object must open as a BlockReference; any other type turns the
              // as cast into null and fails the assert.
              foreach (ObjectId dbObjId in record)
              {
                BlockReference br = dbObjId.GetObject(OpenMode.ForRead) as BlockReference;

                if (br == null)
                {
                  Assert(false, "Unexpected object");
                }

                TestCore.WriteToLog("name: " + br.Name + ", blockName: " + br.BlockName);
                // BlockTableRecord gives the id of the definition this reference inserts, and that
                // definition is opened to walk one nesting level down.
                ObjectId refId = br.BlockTableRecord;

                BlockTableRecord btr = refId.GetObject(OpenMode.ForRead) as BlockTableRecord;

                if (btr == null)
                {
                  Assert(false, "Unexpected recordOfBigBlock");
                }

                TestCore.WriteToLog("name: " + btr.Name);

                // The same check repeats one level deeper: each entry of the outer definition must
                // itself be a block reference.
                foreach (ObjectId btrDbId in btr)
                {
                  BlockReference br2 = btrDbId.GetObject(OpenMode.ForRead) as BlockReference;

                  if (br2 == null)
                  {
                    Assert(false, "Unexpected object");
                  }

                  TestCore.WriteToLog("name: " + br2.Name + ", blockName: " + br2.BlockName);
                  ObjectId refId2 = br2.BlockTableRecord;

                  BlockTableRecord btr2 = refId2.GetObject(OpenMode.ForRead)
                    as BlockTableRecord;

                  if (btr2 == null)
                  {
                    Assert(false, "Unexpected recordOfSmallBlock");
                  }

                  TestCore.WriteToLog("name: " + btr2.Name);

                  // The innermost definition is expected to contain only circles; their ids are
                  // logged.
                  foreach (ObjectId circleId in btr2)
                  {
                    Circle c = circleId.GetObject(OpenMode.ForRead) as Circle;

                    if (c == null)
                    {
                      Assert(false, "Unexpected object");
                    }

                    TestCore.WriteToLog("Id of inner circle: " + c.Id.ToString());
                  }

                  // The break leaves the inner loop after its first nested reference, so for each
                  // outer reference only one nested definition is descended into.
                  break;
                }
              }
            }
          }

          // The commit runs only after all inner using blocks have disposed their objects.
          transaction.Commit();
        }
      }
    }

    //test changing dwg file of the current layout
    public void CameraView_Test()
    {
      // This test changes the camera of the active viewport and then checks only that the database
      // can still be saved.
      string sDestFile = GetFileForRead("flower.dwg", "*.dwg");

      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(sDestFile, FileShare.Read, false, "");
        TransactionManager tm = db.TransactionManager;

        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTable blockTable
            = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord record
              = (BlockTableRecord)tm.GetObject(blockTable[BlockTableRecord.ModelSpace],
              OpenMode.ForWrite, false))
            {
              using (ViewportTable viewportTable
                = tr.GetObject(db.ViewportTableId, OpenMode.ForWrite) as ViewportTable)
              {
                // CurrentViewportTableRecordId gives the active viewport record, and that is the
                // record whose view is changed.
                ObjectId activeVportRecordId = db.CurrentViewportTableRecordId;

                using (ViewportTableRecord viewportRec
                  = tr.GetObject(activeVportRecordId, OpenMode.ForWrite) as ViewportTableRecord)
                {
                  // The view helper wraps the viewport record so that its camera can be set
                  // through one call, and it is disposed before the record.
                  using (AbstractViewPE viewRenderer
                    = new AbstractViewPE(viewportRec))
                  {
                    // Keeps the current target and sets the view direction to the diagonal
                    // (1,1,1). The up vector is taken perpendicular to that direction, so the two
                    // can never be parallel. The remaining arguments are the two 100000 extents, a
                    // false flag and a zero 2D offset.
                    viewRenderer.SetView(
                      viewRenderer.Target,
                      (new Vector3d(1, 1, 1)),
                      (new Vector3d(1, 1, 1)).GetPerpendicularVector(),
                      100000,
                      100000,
                      false,
                      new Vector2d(0, 0));
                  }
                }
              }
            }
          }

          // Committing before SaveAs makes the changed view part of the saved drawing.
          tr.Commit();
        }

        //save DWG and remove the file from the disc
        db.SaveAs(TestAux.OutputDirectory + "CameraView_Test.dwg", DwgVersion.Current);
        // Deleting straight after saving means only the save call itself is exercised and no
        // output file is left behind.
        File.Delete(TestAux.OutputDirectory + "CameraView_Test.dwg");
      }
    }

    /// <summary>
    /// Moves the end point of the first model space line onto the start point of the first paper
    /// space line, after mapping that paper space line into model space coordinates.
    /// </summary>
    public void PaperToModelspace_Test()
    {
      string sDestFile = GetFileForRead("paper_to_model.dwg", "*.dwg");

      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(sDestFile, FileShare.Read, false, "");
        TransactionManager tm = db.TransactionManager;

        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTable table = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            Line modelLine = new Line();
            Line vportLine = new Line();

            using (BlockTableRecord modelspace
              = (BlockTableRecord)tm.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite,
              false))
            {
              // The as cast yields null for objects that are not lines, so the loop keeps going
              // until it meets a line and breaks with that line held.
              foreach(ObjectId id in modelspace)
              {
                modelLine = tr.GetObject(id, OpenMode.ForWrite) as Line;

                if(modelLine != null)
                {
                  break;
                }
              }

              if(modelLine == null)
              {
                WriteToLog("could not find line which expected to be in the test file");
                // Returning here leaves the transaction uncommitted when the using blocks dispose
                // it, so nothing from this run is saved.
                return;
              }
            }

            using (BlockTableRecord paperspace
              = (BlockTableRecord)tm.GetObject(table[BlockTableRecord.PaperSpace], OpenMode.ForWrite,
              false))
            {
              foreach (ObjectId id in paperspace)
              {
                // The search for a line is repeated in paper space, where the line to be mapped is
                // expected.
                vportLine = tr.GetObject(id, OpenMode.ForWrite) as Line;

                if (vportLine != null)
                {
                  break;
                }
              }

              if (vportLine == null)
              {
                WriteToLog("could not find line which expected to be in the test file");
                return;
              }
            }

            // GetTransformedCopy leaves the paper space line as it is and returns a new line
            // mapped by the paper-to-model matrix, so its start point is in model space
            // coordinates.
            Line changedLine = (Line)vportLine.GetTransformedCopy(formTransformationMatrix(db, tr, table));
            // Only the model line changes; it is open for write because it came from the ForWrite
            // search above.
            modelLine.EndPoint = changedLine.StartPoint;
          }

          tr.Commit();
        }

        SaveAs(db, "PaperToModelspace_Test.dwg");
      }
    }

    //this method creates 3dmatrix of transforms which allows to convert viewport co-ordinates
    //into modelspace co-ordinates
    //so it is assumed that object is drown in the Paperspace co-ordinates
    Matrix3d formTransformationMatrix(Database db, Transaction tr, BlockTable bt)
    {
      // This placeholder is replaced by a viewport of the layout before it is used.
      Viewport vp = new Viewport();

      using (DBDictionary dict
        = (DBDictionary)(tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead)))
      {
        // The layout is looked up by the fixed key Layout1 in the layout dictionary, and the
        // indexer's result is cast to an ObjectId.
        using (Layout layout
          = (Layout)(tr.GetObject((ObjectId)(dict["Layout1"]), OpenMode.ForRead)))
        {
          using (ObjectIdCollection vportIds = layout.GetViewports())
          {
            if (vportIds.Count > 0)
            {
              // When the layout has several viewports, the last one in its collection is used.
              vp = (Viewport)(tr.GetObject(vportIds[vportIds.Count - 1], OpenMode.ForWrite));
            }
            else
            {
              WriteToLog("have not found viewports where expected in test file");
              // An empty layout yields a default-constructed Matrix3d instead of a viewport
              // transform, and the caller applies that matrix unchanged.
              return new Matrix3d();
            }
          }
        }
      }

      // MswcsToPswcs maps model space to paper space for this viewport; its inverse maps paper
      // space points back into model space, which is what the caller needs.
      return PointRef.MswcsToPswcs(vp).Inverse();
    }

    //this test assumes that file content is readed from the memory array and after that
    //dwg database is constructed and can handle readed data.
    public void DwgFromMemory_Test()
    {
      // The whole file is read into memory first so that the database is loaded from the byte
      // array, not from a path.
      byte[] buffer = File.ReadAllBytes(GetFileForRead("flower.dwg", "*.dwg"));

      using (Database db = CreateDatabase(false, true))
      {
        // Only the in-memory buffer feeds the database; the file on disk is not opened again.
        db.ReadDwgFileFromMemory(buffer, false, "");
        TransactionManager tm = db.TransactionManager;

        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTable table = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord record
              = (BlockTableRecord)tm.GetObject(table[BlockTableRecord.ModelSpace],
              OpenMode.ForWrite, false))
            {
              // Only enumeration is exercised: each id is logged and no object is opened.
              foreach(ObjectId objId in record)
              {
                WriteToLog("found object with id: " + objId.ToString());
              }
            }
          }

          tr.Commit();
        }

        SaveAs(db, "DwgFromMemory_Test.dwg");
      }
    }

    private void Tolerance_Test()
    {
      // The asserts below show the constructor order: the first argument becomes EqualVector (2.0)
      // and the second becomes EqualPoint (1.0).
      Tolerance initTol = new Tolerance(2.0, 1.0);

      double tol = initTol.EqualPoint;
      Assert(tol == 1.0);

      tol = initTol.EqualVector;
      Assert(tol == 2.0);

      // Tolerance.Global is process-wide state, so the previous value is kept here and put back at
      // the end for the tests that run afterwards.
      Tolerance savedTol = Tolerance.Global;
      Tolerance.Global = initTol;
      Assert(Tolerance.Global.EqualPoint == 1.0);
      Assert(Tolerance.Global.EqualVector == 2.0);

      //recover
      Tolerance.Global = savedTol;
    }

    //that test assumes that we successfully create new datalink object, add it to database, 
    //create table and bind it with datalink
    public void DataLinkManager_Test()
    {
      // The data link module must be loaded before any DataLink work. A null result from
      // LoadModule means it is unavailable, and the test stops with ModuleNotLoaded.
      if (null == SystemObjects.DynamicLinker.LoadModule("TD_DbDataLinkWin", false, true))
      {
        throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.ModuleNotLoaded,
            "Could not load DataLink module.");
      }

      string excelFilePath = GetFileForRead("test.xls", "*.xls");
      string dataLinkName = "test excel dataLink";

      // The database is built for spreadsheet use and starts empty; no drawing is read into it.
      using (Database db = CreateDatabase(forExcel: true, readOnly: true))
      {
        TransactionManager tm = db.TransactionManager;

        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTable table = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord btr = (BlockTableRecord)tm.GetObject(table[BlockTableRecord.ModelSpace],
              OpenMode.ForWrite, false))
            {
              using (DataLinkManager dlMgr = db.DataLinkManager)
              {
                // Any link already holding this name is removed before the new one is added, so
                // only one link carries the name.
                ObjectId dataLinkId = dlMgr.GetDataLink(dataLinkName);

                if (dataLinkId != ObjectId.Null)
                {
                  dlMgr.RemoveDataLink(dataLinkId);
                }

                DataLink dataLink = new DataLink();
                dataLink.DataAdapterId = "AcExcel"; //there is excel API used there
                dataLink.Name = dataLinkName;
                dataLink.Description = "link data from excel";
                // The connection string is the spreadsheet path followed by !Sheet1, which selects
                // the sheet to read.
                dataLink.ConnectionString = excelFilePath + "!Sheet1";
                dataLink.DataLinkOption = DataLinkOption.PersistCache;
                // The or-assignment keeps any update flags already set and adds AllowSourceUpdate.
                dataLink.UpdateOption |= (int)(UpdateOption.AllowSourceUpdate);

                // AddDataLink registers the link with the manager and returns its id. The link is
                // then handed to the transaction as a newly created object so that it is committed
                // along with it.
                dataLinkId = dlMgr.AddDataLink(dataLink);
                tr.AddNewlyCreatedDBObject(dataLink, true);

                //create table

                Table table2 = new Table();
                table2.TableStyle = db.Tablestyle; //default one
                table2.Position = new Point3d(0, 0, 0);
                // This binds cell (0,0) to the link. GenerateLayout then lays the table out from
                // the linked data, and the asserts expect 3 columns and 4 rows from the sheet.
                table2.SetDataLink(0, 0, dataLinkId, true);
                table2.GenerateLayout();

                Assert(table2.Columns.Count == 3);
                Assert(table2.Rows.Count == 4);

                //add table to databse
                btr.AppendEntity(table2);
                // The table is appended to model space before it is registered with the
                // transaction, the same order used for any new entity.
                tr.AddNewlyCreatedDBObject(table2, true);

                // Adding a link must have created the data link dictionary in the database.
                ObjectId DLDId = db.DataLinkDictionaryId;
                Assert(!DLDId.IsNull);
              }
            }
          }

          tr.Commit();
        }

        SaveAs(db, "DataLinkManager_Test.dwg");
      }
    }

    //this test allows to find memory leaks in such situation
    void DataLink_Test()
    {
      if (null == SystemObjects.DynamicLinker.LoadModule("TD_DbDataLinkWin", false, true))
      {
        throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.ModuleNotLoaded,
            "Could not load DataLink module.");
      }

      using (Database db = CreateDatabase(false, false))
      {
        // No commit follows in this test; objects are only opened for read, so the transaction
        // just ends when it is disposed.
        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          string filename = GetFileForRead("test_xls.dwg", "*.dwg");
          db.ReadDwgFile(filename,
              Teigha.DatabaseServices.FileOpenMode.OpenTryForReadShare,
              false,
              string.Empty);

          // The named objects dictionary entry ACAD_DATALINK holds the drawing's data links, and
          // GetAt gives the id of that sub-dictionary.
          ObjectId dictId = ((DBDictionary)db.NamedObjectsDictionaryId.GetObject(OpenMode.ForRead)).GetAt("ACAD_DATALINK");

          if (!dictId.IsNull)
          {
            DbDictionaryEnumerator dictEnumerator = ((DBDictionary)dictId.GetObject(OpenMode.ForRead)).GetEnumerator();
            // Every entry in the data link dictionary must open as a DataLink. The enumerator is
            // checked for null before each MoveNext.
            while (null != dictEnumerator && dictEnumerator.MoveNext())
            {
              DataLink dataLink = dictEnumerator.Value.GetObject(OpenMode.ForRead) as DataLink;
              Assert(null != dataLink);
            }
          }
          else
          {
            // A drawing without the dictionary fails the test by exception instead of through
            // Assert.
            throw new System.Exception(string.Format("Could not find dictId {0} in the given database.", dictId));
          }
        }
      }
    }

    //this test allows to check memoty problems for ViewRepBlockReference object
    private void ViewRepBlockReference_Test()
    {
      string sDestFile = GetFileForRead("bug13132.dxf", "*.dxf");

      using (Database db = CreateDatabase(forExcel: false, readOnly: true))
      {
        db.ReadDwgFile(sDestFile, FileShare.Read, false, "");
        TransactionManager tm = db.TransactionManager;

        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTable table = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using(BlockTableRecord model
              = (BlockTableRecord)tm.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
            {
              //corresponding object id is 701L with handle and it is ViewRepBlockReference object

              ObjectId viewId;

              // TryGetObjectId returns false when the handle is absent from the database, and the
              // else branch then fails the test.
              if (db.TryGetObjectId(new Handle(701), out viewId))
              {
                // The cast throws if the object under that handle has another type.
                // OwnerViewportId must point at the handle the sample file is expected to hold for
                // the owning viewport.
                ObjectId parentVid = ((ViewRepBlockReference)tm.GetObject(viewId, OpenMode.ForRead)).OwnerViewportId;
                Assert(parentVid.Handle == new Handle(694));

                // A fresh ViewRepBlockReference is constructed and disposed without being added to
                // the database, so plain creation and cleanup are exercised on their own.
                using (ViewRepBlockReference br = new ViewRepBlockReference())
                {
                  Assert(br != null);
                }
              }
              else
              {
                Assert(false, "Could not find expected objectId in the test file.");
              }
            }
          }

          tr.Commit();
        }

        SaveAs(db, "ViewRepBlockReference_Test.dwg");
      }
    }

    private void PointCloud_Test()
    {
      String pc_path = GetFileForRead("bunny2.rcs", "*.rcs");

      // This database is not read-only and starts empty; the point cloud is attached to it from a
      // file.
      using (Database db = CreateDatabase(forExcel: true,
                                           readOnly: false))
      {
        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          // The current space is opened from its id outside a using block, which is why the
          // finally block below disposes it.
          BlockTableRecord modelSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
          try
          {
            Teigha.Geometry.Point3d location = new Teigha.Geometry.Point3d(1.0, 0.0, 0.0);
            // Attaches the point cloud file at (1,0,0) with scale 1.0 and rotation 0.0, and
            // returns the new entity's id. The later asserts on Location, Scale and Rotation
            // expect these same values.
            ObjectId id = PointCloudEx.AttachPointCloud(pc_path, location, 1.0, 0.0, db);
            PointCloudEx pc = (PointCloudEx)transaction.GetObject(id, OpenMode.ForWrite);

            // Create with IntPtr.Zero builds a new crop object. A null result is only logged, and
            // the property sets that follow would then throw.
            PointCloudCrop crop = PointCloudCrop.Create(IntPtr.Zero);
            if (crop == null)
            {
              WriteToLog("\nFail to create crop by pointcloudcrop.Create method");
            }
            //set up crop parameters
            Teigha.Geometry.Point3dCollection pCollection = new Teigha.Geometry.Point3dCollection();
            Extents3d extens = pc.NativeExtents;
            // p1 is the minimum corner of the extents flattened to z = 0. p2 is half of the
            // extents' width and height, not a corner. For example, extents from (0,0) to (4,2)
            // give p2 = (2,1) and the closed rectangle (0,0), (0,1), (2,1), (2,0), (0,0).
            Teigha.Geometry.Point3d p1 = new Teigha.Geometry.Point3d(extens.MinPoint.X,
                                      extens.MinPoint.Y, 0.0);
            Teigha.Geometry.Point3d p2 = new Teigha.Geometry.Point3d((extens.MaxPoint.X - extens.MinPoint.X) / 2,
                                                (extens.MaxPoint.Y - extens.MinPoint.Y) / 2, 0.0);
            pCollection.Add(p1);
            pCollection.Add(new Teigha.Geometry.Point3d(p1.X, p2.Y, 0.0));
            pCollection.Add(p2);
            pCollection.Add(new Teigha.Geometry.Point3d(p2.X, p1.Y, 0.0));
            pCollection.Add(p1);
            crop.Vertices = pCollection;
            Teigha.Geometry.Vector3d normal = new Teigha.Geometry.Vector3d(0.0, 0.0, 1.0);
            // The crop plane passes through the extents' minimum corner with a +Z normal; the same
            // plane is compared again after cropping.
            Teigha.Geometry.Plane plane = new Teigha.Geometry.Plane(extens.MinPoint, normal);
            crop.CropPlane = plane;
            crop.CropType = PointCloudCropType.CropBox;
            crop.Inside = false;
            crop.Inverted = false;
            //add/remove crop boundaries+
            pc.addCroppingBoundary(crop);
            pc.removeLastCropping();
            pc.addCroppingBoundary(crop);
            pc.clearCropping();
            pc.addCroppingBoundary(crop);
            PointCloudCrop crop2 = PointCloudCrop.Create(IntPtr.Zero);
            if (crop2 == null)
            {
              WriteToLog("\nFail to create crop2 by pointcloudcrop.Create method");
            }
            // The sphere crop gets two vertices, the origin and (0, 0.1, 0), since 100.0 / 1000
            // evaluates to 0.1.
            crop2.Vertices = new Teigha.Geometry.Point3dCollection(new Teigha.Geometry.Point3d[] { new Teigha.Geometry.Point3d(0.0, 0.0, 0.0), new Teigha.Geometry.Point3d(0.0, 100.0 / 1000, 0.0) });
            Teigha.Geometry.Plane newPlane = new Teigha.Geometry.Plane(extens.MinPoint, normal);
            crop2.CropPlane = newPlane;
            crop2.CropType = PointCloudCropType.CropSphere;
            crop2.Inside = false;
            crop2.Inverted = false;
            pc.addCroppingBoundary(crop2);
            pc.ShowCropped = true;

            //test get crops
            for (int i = 0; i < pc.getCroppingCount(); i++)
            {
              PointCloudCrop tPc = pc.getPointCloudCropping(i);
              WriteToLog("crop type: " + tPc.CropType.ToString() + "; inside? - " + crop.Inside.ToString());
            }

            //test get all boundaries
            Teigha.Geometry.Plane cropPlane = crop.CropPlane;
            Assert(cropPlane == plane);
            Teigha.Geometry.Point3dCollection vertices = crop.Vertices;
            Assert(vertices.Count == pCollection.Count);

            //test IsValid() and Clear() methods
            bool isValid = crop.IsValid();
            Assert(isValid == true);
            crop.Clear();
            isValid = crop.IsValid();
            Assert(isValid == false);

            String filename = pc.ActiveFileName;
            // ActiveFileName must equal the exact string that was passed to AttachPointCloud.
            Assert(pc_path == filename);
            bool inverted = pc.CroppingInverted;
            Assert(inverted == false);
            // The property is toggled on and back off, so each setter is checked and the original
            // false state is restored.
            pc.CroppingInverted = true;
            Assert(pc.CroppingInverted == true);
            pc.CroppingInverted = false;
            Assert(pc.CroppingInverted == false);
            var colorScheme = pc.CurrentColorScheme;

            pc.GetColorSchemeForStylization(PointCloudStylizationType.StylizationTypeColor);
            bool flag1 = pc.ElevationApplyToFixedRange;
            Assert(flag1 == false);
            // From here on, most properties are read, asserted against their default for a newly
            // attached cloud, and written back unchanged, which checks that each setter accepts
            // its current value.
            pc.ElevationApplyToFixedRange = flag1;

            bool flag2 = pc.ElevationGradient;
            Assert(flag2 == false);
            pc.ElevationGradient = flag2;
            PointCloudDispOptionOutOfRange obor2 = pc.ElevationOutOfRangeBehavior;
            Assert(obor2 == PointCloudDispOptionOutOfRange.IgnoreOutOfRange);
            Extents3d extens2 = pc.GeomExtents;
            WriteToLog("extents: \nminPoint:" + extens2.MinPoint.ToString() + "\nmaxPoint:" + extens2.MaxPoint.ToString());
            bool flag3 = pc.IntensityGradient;
            // Unlike the elevation gradient, the intensity gradient is expected to be on by
            // default.
            Assert(flag3 == true);
            pc.IntensityGradient = flag3;
            PointCloudDispOptionOutOfRange iOutOrangeBehavior2 = pc.IntensityOutOfRangeBehavior;
            Assert(iOutOrangeBehavior2 == PointCloudDispOptionOutOfRange.IgnoreOutOfRange);
            Teigha.Geometry.Point3d loc = pc.Location;
            // Location must still equal the attach point (1,0,0), because no transform has been
            // applied at this point.
            Assert(loc == location);
            Extents3d nativeExtens = pc.NativeExtents;
            ObjectId pcDefExId = pc.PointCloudDefExId;
            pc.PointCloudDefExId = pcDefExId;
            double rotation2 = pc.Rotation;
            Assert(rotation2 == 0.0);
            pc.Rotation = rotation2;
            double scale = pc.Scale;
            Assert(scale == 1.0);
            pc.Scale = scale;
            bool showCropped = pc.ShowCropped;
            Assert(showCropped == true);
            PointCloudStylizationType stylization2 = pc.Stylization;
            Assert(stylization2 == PointCloudStylizationType.StylizationTypeColor);

            pc.Stylization = stylization2;

            // Moves the cloud one unit along negative Y. The crop at index 1 must still compare
            // equal to crop2 afterwards.
            pc.TransformBy(Teigha.Geometry.Matrix3d.Displacement(new Teigha.Geometry.Vector3d(0.0, -1, 0.0)));
            PointCloudCrop crop2back = pc.getPointCloudCropping(1);
            Assert(crop2back == crop2);
            // After the move, the ECS and WCS matrices must report a value, while the definition
            // id and the UCS matrix must report NotDefined.
            PointCloudPropertyState pcState = pc.HasProperty(PointCloudProperty.KEcsMatrix);
            Assert(pcState == PointCloudPropertyState.ValueExists);
            pcState = pc.HasProperty(PointCloudProperty.KPointCloudDefId);
            Assert(pcState == PointCloudPropertyState.NotDefined);
            pcState = pc.HasProperty(PointCloudProperty.KUcsMatrix);
            Assert(pcState == PointCloudPropertyState.NotDefined);
            pcState = pc.HasProperty(PointCloudProperty.KWcsMatrix);
            Assert(pcState == PointCloudPropertyState.ValueExists);
          }
          finally
          {
            // The finally block disposes the model space record even when an assert throws. In
            // that case the commit below is skipped and the exception propagates.
            if (modelSpace != null)
            {
              modelSpace.Dispose();
            }
          }
          transaction.Commit();
        }
        // The drawing is saved after the commit, so the attached cloud and its crops are written
        // out.
        SaveAs(db, "PointCloud_Test.dwg");
      }
    }

    //test is used for testing databases working in the multithreading environment. Some of the delevelopers
    //notes: it is expected to use locks in the application codes for this functionality, need to be investigated
    //AutoCAD does not allow to use operations with databases in multithreaded environment.
    private void Multithreading_Test()
    {
      try
      {
        // The full set of drawings is processed 20 times, one batch after another, because each
        // TryOnDwgFiles call waits for its tasks before returning.
        int totalRunAmount = 20;

        for (int runNumber = 0; runNumber < totalRunAmount; runNumber++)
        {
          TryOnDwgFiles(runNumber, totalRunAmount);
        }
      }
      catch (System.Exception e)
      {
        // Any exception, including the AggregateException raised when a task fails, is logged and
        // turned into an assert failure, which also ends the remaining runs.
        WriteToLog(e.ToString());
        Assert(false);
      }
    }

    //this method opens whole test dwg files located in the resources folder and reads all
    //possible information from database. To not do not meet problems with exclusive access to the database
    //ParallelEnumerable.AsParallel.ForAll methods are used
    private void TryOnDwgFiles(int tryNumber, int totalTriesNumber)
    {
      // The tasks are built unstarted here, so they can all be started together below.
      List<System.Threading.Tasks.Task> taskList = new List<System.Threading.Tasks.Task>();


      // Every file in the DWGFiles folder under the current test directory is used, whatever its
      // extension.
      var dwgFiles = System.IO.Directory.GetFiles(System.IO.Path.Combine(TestAux.GetCurrentTestDir(), "DWGFiles"));

      for (int i = 0; i < dwgFiles.Length; i++)
      {
        // The path is copied into a loop-local variable so each lambda captures its own path
        // instead of the shared loop index.
        string filePath = dwgFiles[i];
        taskList.Add(new System.Threading.Tasks.Task(() =>
        {
          openTestMultithreadingFile(filePath);
        }));
      }

      WriteToLog($"Triggering Tasks...");
      // The tasks are started from a parallel enumeration, so the Start calls happen on several
      // threads at once; the tasks themselves then run on the thread pool.
      System.Linq.ParallelEnumerable.ForAll(
        System.Linq.ParallelEnumerable.AsParallel(taskList), (x) => { x.Start(); });

      // WaitAll blocks until every task has ended and rethrows task failures as one
      // AggregateException, which Multithreading_Test catches.
      System.Threading.Tasks.Task.WaitAll(taskList.ToArray());
      TestCore.WriteToLog($"Completed task execution number {tryNumber} from {totalTriesNumber}");
    }

    //open single dwg file and verify on user errors (this test does not pretend that file structure is supported as expected,
    //cause we do not support some of the entities)
    private void openTestMultithreadingFile(string filePath)
    {
      // Each call builds its own Database, so concurrent tasks never share a database object.
      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(filePath, FileShare.Read, false, "");
        Teigha.DatabaseServices.TransactionManager tm = db.TransactionManager;

        using (Teigha.DatabaseServices.Transaction tr = tm.StartTransaction())
        {
          using (Teigha.DatabaseServices.BlockTable table = (Teigha.DatabaseServices.BlockTable)
           tm.GetObject(db.BlockTableId, Teigha.DatabaseServices.OpenMode.ForRead, false))
          {
            using (Teigha.DatabaseServices.BlockTableRecord record
              = (Teigha.DatabaseServices.BlockTableRecord)tm.GetObject(
                  table[Teigha.DatabaseServices.BlockTableRecord.ModelSpace],
                  Teigha.DatabaseServices.OpenMode.ForWrite, false))
            {
              // Every model space entity is opened for read with Open and disposed at once. The
              // empty using body is the whole check, so a failure can come only from loading the
              // file or opening an entity.
              foreach (Teigha.DatabaseServices.ObjectId objId in record)
              {
                using (var ent
                   = objId.Open(Teigha.DatabaseServices.OpenMode.ForRead))
                {
                };
              }
            }
          }

          // Committing a transaction that only read objects ends it normally before the database
          // is disposed.
          tr.Commit();
        }
      }
    }
  }
}
