/*
 * Exercises the history flags of Solid3d (RecordHistory and ShowHistory) through the Teigha .NET
 * API. Solids are built from primitives, booleans, revolves, sweeps and lofts, flag values are
 * checked with Assert, and the results are written out through SaveAs and DxfOut. Most test bodies
 * run only when TestAux.CheckSpaModeler returns true, and they load the TD_3DSolidHistory module
 * first. New entities follow one order: open a transaction, open the current space for write, call
 * AppendEntity and then AddNewlyCreatedDBObject, and commit before the database is saved. Private
 * helpers build an extruded polyline solid, a material and lofted solids for the tests that call
 * them.
 */
using System;
using System.IO;

using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Colors;

using TD_MgdTest;
using Polyline = Teigha.DatabaseServices.Polyline;

namespace TD_MgdTest
{
  /// <summary>
  /// Test class built on TestCore, whose Assert, CreateDatabase, SaveAs, DxfOut, GetFileForRead,
  /// WriteLine and WriteToLog calls it relies on throughout.
  /// </summary>
  class TestHistory: TestCore
  {
    /// <summary>
    /// Checks default and assigned history flags on solids created in different orders relative to
    /// appending and geometry creation. It then checks that the database variables ShowHist and
    /// SolidHist affect a solid that takes database defaults, and finally repeats flag checks in a
    /// drawing read from box.dwg.
    /// </summary>
    private void Solid3d_recordHistory_showHistory_12345_Test()
    {
      // When this check returns false the whole body is skipped, so no assertion runs and no file
      // is written.
      if (TestAux.CheckSpaModeler())
      {
        // Loads the module by name through the dynamic linker before any solid is created; the
        // same call opens every history test in this class.
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        using (Database db = CreateDatabase(true, true))
        {
          // This solid is never added to a database; it shows that a fresh Solid3d starts with
          // both flags false and that the setters take effect on an object that is not
          // database-resident.
          Solid3d pSolid = new Solid3d();

          Assert(!pSolid.RecordHistory);
          Assert(!pSolid.ShowHistory);

          pSolid.RecordHistory = true;
          pSolid.ShowHistory = true;

          Assert(pSolid.ShowHistory);
          Assert(pSolid.RecordHistory);

          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            // The six solids differ in when the flags are set: never, before appending, after
            // AddNewlyCreatedDBObject, after geometry exists, or before geometry is built.
            Solid3d pSolidAdded = new Solid3d();
            space.AppendEntity(pSolidAdded);
            trans.AddNewlyCreatedDBObject(pSolidAdded, true);

            Solid3d pSolidAdded2 = new Solid3d();
            Assert(!pSolidAdded2.RecordHistory);
            Assert(!pSolidAdded2.ShowHistory);
            space.AppendEntity(pSolidAdded2);
            trans.AddNewlyCreatedDBObject(pSolidAdded2, true);

            Solid3d pSolidAdded3 = new Solid3d();
            pSolidAdded3.RecordHistory = true;
            pSolidAdded3.ShowHistory = true;
            space.AppendEntity(pSolidAdded3);
            trans.AddNewlyCreatedDBObject(pSolidAdded3, true);

            Solid3d pSolidAdded4 = new Solid3d();
            space.AppendEntity(pSolidAdded4);
            trans.AddNewlyCreatedDBObject(pSolidAdded4, true);
            pSolidAdded4.RecordHistory = true;
            pSolidAdded4.ShowHistory = true;

            Solid3d pSolidAdded5 = new Solid3d();
            // Building sphere geometry before appending does not switch either flag on; the
            // assertions after AddNewlyCreatedDBObject still expect both false.
            pSolidAdded5.CreateSphere(5.0);
            space.AppendEntity(pSolidAdded5);
            trans.AddNewlyCreatedDBObject(pSolidAdded5, true);
            Assert(!pSolidAdded5.RecordHistory);
            Assert(!pSolidAdded5.ShowHistory);
            pSolidAdded5.RecordHistory = true;
            pSolidAdded5.ShowHistory = true;

            Assert(pSolidAdded5.ShowHistory);
            Assert(pSolidAdded5.RecordHistory);

            Solid3d pSolidAdded6 = new Solid3d();
            space.AppendEntity(pSolidAdded6);
            trans.AddNewlyCreatedDBObject(pSolidAdded6, true);
            Assert(!pSolidAdded6.RecordHistory);
            Assert(!pSolidAdded6.ShowHistory);
            pSolidAdded6.RecordHistory = true;
            pSolidAdded6.ShowHistory = true;

            Assert(pSolidAdded6.ShowHistory);
            Assert(pSolidAdded6.RecordHistory);
            // The box is created after both flags were switched on, so its geometry is built while
            // recording is already enabled.
            pSolidAdded6.CreateBox(5.0, 3.0, 4.0 );

            trans.Commit();
          }

          // A database from CreateDatabase(true, true) is expected to start with ShowHist 1 and
          // SolidHist 0; both are then set to 1 and read back.
          int nShHist = db.ShowHist;
          int nSolHist = db.SolidHist;
          Assert(nShHist == 1);
          Assert(nSolHist == 0);

          db.ShowHist = 1;
          db.SolidHist = 1;
          Assert(db.ShowHist == 1);
          Assert(db.SolidHist == 1);

          ObjectId id;

          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Solid3d pNewSol = new Solid3d();
            // SetDatabaseDefaults applies the database settings, including the SolidHist value of
            // 1 set above, to the new solid before it is appended.
            pNewSol.SetDatabaseDefaults(db);
            id = space.AppendEntity(pNewSol);
            trans.AddNewlyCreatedDBObject(pNewSol, true);
            pNewSol.CreatePyramid(5.0, 7, 3.8, 2.6);
            trans.Commit();
          }

          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (Solid3d pExistingSolid = (Solid3d)trans.GetObject(id, OpenMode.ForWrite))
          {
            // After reopening, the assertions expect RecordHistory true but ShowHistory false, so
            // only the first follows the database value of 1; both are then switched on explicitly
            // and checked.
            Assert(pExistingSolid.RecordHistory);
            Assert(!pExistingSolid.ShowHistory);

            pExistingSolid.RecordHistory = true;
            pExistingSolid.ShowHistory = true;

            Assert(pExistingSolid.ShowHistory);
            Assert(pExistingSolid.RecordHistory);

            trans.Commit();
          }

          // string.Format receives no arguments here, so the name passed to SaveAs is just the
          // literal prefix.
          SaveAs(db, string.Format("Solid3d_History_12345_"));
        }

        using (Database db = CreateDatabase(false, false))
        {
          string sWorkDir = GetFileForRead("box.dwg");
          // Opens the drawing for read with all sharing allowed, no code-page conversion and an
          // empty password argument.
          db.ReadDwgFile(sWorkDir, FileOpenMode.OpenForReadAndAllShare, false, "");
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            ObjectId id;
            // TryGetObjectId returns false when no object has this handle, and the assertion is
            // then skipped instead of failing; when found, the object is cast to Solid3d and must
            // already record history.
            if (db.TryGetObjectId(new Handle(573), out id))
            {
              Solid3d pExistingSolid = (Solid3d)trans.GetObject(id, OpenMode.ForWrite);
              Assert(pExistingSolid.RecordHistory);
            }

            // New solids in the read drawing start with both flags false, whether their geometry
            // is created before appending (this sphere) or not at all (the next solid).
            Solid3d pSolidAdded = new Solid3d();
            pSolidAdded.CreateSphere(5.0);
            space.AppendEntity(pSolidAdded);
            trans.AddNewlyCreatedDBObject(pSolidAdded, true);
            Assert(!pSolidAdded.ShowHistory);
            Assert(!pSolidAdded.RecordHistory);

            Solid3d pSolidAdded2 = new Solid3d();
            space.AppendEntity(pSolidAdded2);
            trans.AddNewlyCreatedDBObject(pSolidAdded2, true);
            Assert(!pSolidAdded2.RecordHistory);
            Assert(!pSolidAdded2.ShowHistory);

            pSolidAdded2.RecordHistory = true;
            pSolidAdded2.ShowHistory = true;

            Assert(pSolidAdded2.ShowHistory);
            Assert(pSolidAdded2.RecordHistory);

            trans.Commit();
          }
          SaveAs(db, "Solid3d_History_");
        }
      }
    }

    /// <summary>
    /// Adds three boxes that differ in where RecordHistory, ShowHistory and CreateBox fall relative
    /// to appending, then saves the drawing; nothing is asserted, so the output file is the only
    /// result.
    /// </summary>
    private void Solid3d_NDBRO_HistoryElementaryObject_12346_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        using (Database db = CreateDatabase(true, true))
        {
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            // Flags and geometry are all set before this solid is in the database.
            Solid3d boxEmpty = new Solid3d();
            boxEmpty.RecordHistory = true;
            boxEmpty.ShowHistory = true;
            boxEmpty.CreateBox(2, 3, 4);
            space.AppendEntity(boxEmpty);
            trans.AddNewlyCreatedDBObject(boxEmpty, true);

            // Only RecordHistory is set, after the solid is in the database and before its box is
            // built.
            Solid3d boxHistEmpty = new Solid3d();
            space.AppendEntity(boxHistEmpty);
            trans.AddNewlyCreatedDBObject(boxHistEmpty, true);
            boxHistEmpty.RecordHistory = true;
            boxHistEmpty.CreateBox(5, 7, 4);

            // Both flags are set before appending; the geometry is built only after the solid is
            // in the database.
            Solid3d boxHist = new Solid3d();
            boxHist.RecordHistory = true;
            boxHist.ShowHistory = true;
            space.AppendEntity(boxHist);
            trans.AddNewlyCreatedDBObject(boxHist, true);
            boxHist.CreateBox(5, 7, 4);

            trans.Commit();
          }
          SaveAs(db, string.Format("Solid3d_NDBRO_HistoryElementaryObject_12346_Box_"));
        }
      }
    }

    /// <summary>
    /// Builds one solid of each primitive kind with RecordHistory on and gives each its own
    /// displacement from the origin. A box is round-tripped through a SAT file, and the drawing is
    /// saved.
    /// </summary>
    private void Solid3d_HistoryElementaryObject_12346_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        using (Database db = CreateDatabase(true, true))
        {
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Solid3d box = new Solid3d();
            space.AppendEntity(box);
            trans.AddNewlyCreatedDBObject(box, true);
            // RecordHistory is set after the solid is in the database and before CreateBox; every
            // primitive below follows this same order.
            box.RecordHistory = true;
            box.CreateBox(5, 7, 4);

            Solid3d wedge = new Solid3d();
            space.AppendEntity(wedge);
            trans.AddNewlyCreatedDBObject(wedge, true);
            wedge.RecordHistory = true;
            wedge.CreateWedge(5.5, 2.2, 3.3);
            wedge.TransformBy(Matrix3d.Displacement(new Vector3d(20, 20, 0)));

            Solid3d sphere = new Solid3d();
            space.AppendEntity(sphere);
            trans.AddNewlyCreatedDBObject(sphere, true);
            sphere.RecordHistory = true;
            sphere.CreateSphere(5.5);
            sphere.TransformBy(Matrix3d.Displacement(new Vector3d(35, 0, 0)));

            Solid3d torus = new Solid3d();
            space.AppendEntity(torus);
            trans.AddNewlyCreatedDBObject(torus, true);
            torus.RecordHistory = true;
            torus.CreateTorus(5.5, 3.0);
            torus.TransformBy(Matrix3d.Displacement(new Vector3d(35, 20, 0)));

            Solid3d pyramid = new Solid3d();
            space.AppendEntity(pyramid);
            trans.AddNewlyCreatedDBObject(pyramid, true);
            pyramid.RecordHistory = true;
            pyramid.CreatePyramid(5.5, 5, 3.0, 1.0);
            pyramid.TransformBy(Matrix3d.Displacement(new Vector3d(50, 0, 0)));

            Solid3d frustum = new Solid3d();
            space.AppendEntity(frustum);
            trans.AddNewlyCreatedDBObject(frustum, true);
            frustum.RecordHistory = true;
            frustum.CreateFrustum(5.0, 2.2, 3.3, 4.4);
            frustum.TransformBy(Matrix3d.Displacement(new Vector3d(20, 0, 0)));

            Solid3d frustum2 = new Solid3d();
            space.AppendEntity(frustum2);
            trans.AddNewlyCreatedDBObject(frustum2, true);
            frustum2.RecordHistory = true;
            // Base x and y radii and the top radius are all 3.0, so the radii are equal
            // everywhere.
            frustum2.CreateFrustum(5.0, 3.0, 3.0, 3.0);
            frustum2.TransformBy(Matrix3d.Displacement(new Vector3d(-20, 20, 0)));

            Solid3d frustum3 = new Solid3d();
            space.AppendEntity(frustum3);
            trans.AddNewlyCreatedDBObject(frustum3, true);
            frustum3.RecordHistory = true;
            // The x radius differs from 3.0 by 1e-6 here and by 1e-7 in frustum4, giving two
            // near-equal cases next to the exact one in frustum2.
            frustum3.CreateFrustum(5.0, 3.000001, 3.0, 3.0);
            frustum3.TransformBy(Matrix3d.Displacement(new Vector3d(-20, 40, 0)));

            Solid3d frustum4 = new Solid3d();
            space.AppendEntity(frustum4);
            trans.AddNewlyCreatedDBObject(frustum4, true);
            frustum4.RecordHistory = true;
            frustum4.CreateFrustum(5.0, 3.0000001, 3.0, 3.0);
            frustum4.TransformBy(Matrix3d.Displacement(new Vector3d(-20, 50, 0)));

            // The SAT file name is the output directory followed by a backslash and Box.sat.
            string fileName = TestAux.OutputDirectory + "\\Box.sat";
            DBObjectCollection entities = new DBObjectCollection();
            entities.Add(box);
            // Only the box is written to the SAT file; AcisIn then reads it back, and each
            // returned Entity is appended, flagged and moved by (-20, 0, 0).
            Body.AcisOut(fileName, entities);

            foreach(DBObject entity in Body.AcisIn(fileName))
            {
              if (entity is Entity)
              {
                // The cast assumes every Entity read from the SAT file is a Solid3d; any other
                // entity type would raise InvalidCastException.
                Solid3d solid = (Solid3d)entity;
                space.AppendEntity(solid);
                trans.AddNewlyCreatedDBObject(solid, true);
                // RecordHistory is set on the imported solid after it already has geometry.
                solid.RecordHistory = true;
                solid.TransformBy(Matrix3d.Displacement(new Vector3d(-20, 0, 0)));
              }
            }

            ObjectId[] pathss = new ObjectId[1];
            Solid3d box2 = new Solid3d();
            // The ObjectId returned by AppendEntity becomes the single element of the path array
            // used below to build a FullSubentityPath to face index 1 of box2.
            pathss[0] = space.AppendEntity(box2);
            trans.AddNewlyCreatedDBObject(box2, true);
            box2.RecordHistory = true;
            box2.CreateBox(5, 7, 4);
            box2.TransformBy(Matrix3d.Displacement(new Vector3d(-30, 0, 0)));

            FullSubentityPath[] paths = new FullSubentityPath[1];
            SubentityId subEnt = new SubentityId(SubentityType.Face, new IntPtr(1));
            paths[0] = new FullSubentityPath(pathss, subEnt);

            trans.Commit();
          }

          SaveAs(db, string.Format("Solid3d_HistoryElementaryObject_12346_Box_"));
        }
      }
    }

    /// <summary>
    /// Builds an open polyline with iSize vertices along y = 0 and a return row along y = 2. It
    /// extrudes that outline into one solid with both history flags on and logs extrusion failures
    /// instead of rethrowing them.
    /// </summary>
    private void ExtrudedPolyline_3dSolid(Database database, int iSize, bool bDecreseSec)
    {
      using (Transaction trans = database.TransactionManager.StartTransaction())
      using (BlockTableRecord space = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
      using (Solid3d pSolid = new Solid3d())
      {
        pSolid.RecordHistory = true;
        pSolid.ShowHistory = true;
        space.AppendEntity(pSolid);
        trans.AddNewlyCreatedDBObject(pSolid, true);

        // Vertex count is iSize along the bottom plus iSize, or iSize - 1 with bDecreseSec, along
        // the top; for iSize 128 this gives 256, or 255.
        int iSegments = iSize * 2;
        if(bDecreseSec)iSegments--;
        using(Polyline pPolyline = new Polyline(iSegments))
        {
          space.AppendEntity(pPolyline);
          trans.AddNewlyCreatedDBObject(pPolyline, true);
          
          for (int i = 0; i < iSize; ++i)
          {
            // Bottom row: vertices 0 to iSize - 1 at (i, 0); for iSize 128 the last one is (127,
            // 0).
            pPolyline.AddVertexAt(i, new Point2d(i, 0.0));
          }
          int j = iSize;
          // Top row runs back toward x = 0 after the bottom row. Without bDecreseSec it starts at
          // (127, 2), directly above the last bottom vertex. With it, it starts at (126, 2), so
          // the edge joining the rows runs from (127, 0) to (126, 2).
          for (int i = iSize -(bDecreseSec? 2: 1); i >= 0; --i)
          {
            pPolyline.AddVertexAt(j++, new Point2d(i, 2));
          }
          SweepOptions soo = new SweepOptions();
          //Exception on non-manifold topology
          try
          {
            // Extrudes along Vector3d.ZAxis with default SweepOptions. A Teigha exception is only
            // logged and the transaction still commits, so the solid and polyline stay in the
            // database either way.
            pSolid.CreateExtrudedSolid(pPolyline, Vector3d.ZAxis, soo);
          }
          catch (Teigha.Runtime.Exception ex)
          {
            WriteToLog(ex.Message);
          }
        }

        trans.Commit();
      }
    }

    /// <summary>
    /// Runs the extrusion helper twice, each time in a fresh database and differing only in
    /// bDecreseSec, and writes each as DXF; the second is also saved as DWG.
    /// </summary>
    private void Solid3d_wrong_History_12751_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        using (Database database = CreateDatabase(true, true))
        {
          ExtrudedPolyline_3dSolid(database, 128, true);
          DxfOut(database, string.Format("Solid3d_corret_History_12751_"));
        }

        using (Database database = CreateDatabase(true, true))
        {
          ExtrudedPolyline_3dSolid(database, 128, false);
          DxfOut(database, string.Format("Solid3d_wrong_History_12751_"));
          SaveAs(database, string.Format("Solid3d_wrong_History_12751_"));
        }
      }

      #region this section it's only for the further study
      // This block sits outside the CheckSpaModeler check, so it reads Hocker_553D.dwg and writes
      // it as DXF even when that check fails.
      using (Database database = CreateDatabase(false, true))
      {
        string sWorkDir = GetFileForRead("Hocker_553D.dwg", "*.dwg");
        // The drawing is opened with FileShare.Read, no code-page conversion and no password.
        database.ReadDwgFile(sWorkDir, System.IO.FileShare.Read, false, "");
        DxfOut(database, string.Format("Hocker_553D_"));
      }
      #endregion
    }


    /// <summary>
    /// Creates a history-recording box, then in a second transaction picks a face through a
    /// graphics marker and colours it with ACI 5. The result is written in three DXF and three DWG
    /// versions.
    /// </summary>
    private void Solid3d_ShSubentColor_12347_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        using (Database db = CreateDatabase(true, true))
        {
          ObjectId id;
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          using (Solid3d solid = new Solid3d())
          {
            // The ObjectId is kept so the second transaction can reopen the solid for write after
            // this one commits.
            id = space.AppendEntity(solid);
            trans.AddNewlyCreatedDBObject(solid, true);
            solid.RecordHistory = true;
            solid.CreateBox(5, 7, 4);

            trans.Commit();
          }

          using(Transaction trans = db.TransactionManager.StartTransaction())
          {
            Solid3d solid = (Solid3d)trans.GetObject(id, OpenMode.ForWrite);
            // Asks for face paths at marker 5, at the origin with the identity transform; paths[0]
            // is read below, so at least one path must be returned or an IndexOutOfRangeException
            // is thrown.
            FullSubentityPath[] paths = solid.GetSubentityPathsAtGraphicsMarker(SubentityType.Face, new IntPtr(5), new Point3d(0, 0, 0), Matrix3d.Identity);
            SubentityId subent = new SubentityId(SubentityType.Face, new IntPtr(3));
            // ColorMethod.ByAci with index 5 gives an AutoCAD Color Index colour rather than an
            // RGB one.
            Color newColor = Color.FromColorIndex(ColorMethod.ByAci, 5);

            // The colour is applied to the SubentId taken from the first returned path.
            solid.SetSubentityColor(paths[0].SubentId, newColor);
            trans.Commit();
          }

          // The same database is written as DXF and then DWG in three versions, with the version
          // code in each file name.
          DxfOut(db, string.Format("Solid3d_ShSubentColor_12347_27_"), DwgVersion.AC1027);
          DxfOut(db, string.Format("Solid3d_ShSubentColor_12347_24_"), DwgVersion.AC1024);
          DxfOut(db, string.Format("Solid3d_ShSubentColor_12347_21_"), DwgVersion.AC1021);

          SaveAs(db, string.Format("Solid3d_ShSubentColor_12347_27_"), DwgVersion.AC1027);
          SaveAs(db, string.Format("Solid3d_ShSubentColor_12347_24_"), DwgVersion.AC1024);
          SaveAs(db, string.Format("Solid3d_ShSubentColor_12347_21_"), DwgVersion.AC1021);
        }
      }
    }

    /// <summary>
    /// Unites a box with a shifted pyramid in a new database, then unites two solids taken from a
    /// drawing read from disk, saving each result.
    /// </summary>
    private void Solid3d_ShBoolean_12347_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        using (Database db = CreateDatabase(true, true))
        {
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Solid3d box = new Solid3d();
            space.AppendEntity(box);
            trans.AddNewlyCreatedDBObject(box, true);
            box.RecordHistory = true;
            box.ShowHistory = true;
            box.CreateBox(5, 7, 4);

            Solid3d pyramid = new Solid3d();
            space.AppendEntity(pyramid);
            trans.AddNewlyCreatedDBObject(pyramid, true);
            pyramid.RecordHistory = true;
            pyramid.CreatePyramid(5.5, 5, 3.0, 1.0);
            pyramid.TransformBy(Matrix3d.Displacement(new Vector3d(3, 0, 0)));

            // The union result is held in box, the only solid in this transaction with ShowHistory
            // set.
            box.BooleanOperation(BooleanOperationType.BoolUnite, pyramid);

            trans.Commit();
          }
          SaveAs(db, string.Format("Solid3d_ShBoolean_12347_"));
          DxfOut(db, string.Format("Solid3d_ShBoolean_12347_AC27_"));
        }

        // Test 3 objects Boolean for mantis case 12347
        using (Database database = CreateDatabase(false, true))
        {
          string sFilename = GetFileForRead("5_BoxUnCylinderSph.dwg", "*.dwg");
          database.ReadDwgFile(sFilename, System.IO.FileShare.ReadWrite, false, "");

          using (Transaction trans = database.TransactionManager.StartTransaction())
          {
            ObjectId id;

            // The union runs only when both handles resolve, and the id variable is reused for the
            // second lookup. Each solid is opened for write and disposed when its using ends; the
            // argument solid is disposed right after the union.
            if (database.TryGetObjectId(new Handle(609), out id))
             using (Solid3d solMain = (Solid3d)trans.GetObject(id, OpenMode.ForWrite))
              if (database.TryGetObjectId(new Handle(602), out id))
                using (Solid3d solInter = (Solid3d)trans.GetObject(id, OpenMode.ForWrite))
                  solMain.BooleanOperation(BooleanOperationType.BoolUnite, solInter);

            trans.Commit();
          }

          SaveAs(database, string.Format("Solid3d_ShBoolean3Obj_12347_"));
        }
      }
    }
    /// <summary>
    /// Calls several Create methods on the same solids before uniting four of them into the box;
    /// nothing is asserted, so the saved files are the only result.
    /// </summary>
    private void Solid3d_ShBooleanOperation_13417__Test_YP()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        // Test 4 solids
        using (Database db = CreateDatabase(true, true))
        {
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Solid3d box = new Solid3d();
            space.AppendEntity(box);
            trans.AddNewlyCreatedDBObject(box, true);
            box.RecordHistory = true;
            box.ShowHistory = true;
            box.CreateBox(5, 7, 4);
            // CreateBox is called twice in a row on the same solid; pyramid and sph below likewise
            // get several Create calls before the unions.
            box.CreateBox(10, 14, 8);

            Solid3d pyramid = new Solid3d();
            space.AppendEntity(pyramid);
            trans.AddNewlyCreatedDBObject(pyramid, true);
            pyramid.RecordHistory = true;
            pyramid.CreatePyramid(5.5, 5, 3.0, 1.0);
            pyramid.CreatePyramid(8.0, 20, 5.0, 3.0);
            pyramid.CreatePyramid(11.0, 10, 6.0, 2.0);
            pyramid.TransformBy(Matrix3d.Displacement(new Vector3d(3, 0, 0)));

            Solid3d sph = new Solid3d();
            space.AppendEntity(sph);
            trans.AddNewlyCreatedDBObject(sph, true);
            sph.RecordHistory = true;
            sph.CreateSphere(4.0);
            sph.CreateSphere(12.0);
            sph.CreateSphere(10.0);
            sph.CreateSphere(30.0);

            Solid3d torus = new Solid3d();
            space.AppendEntity(torus);
            trans.AddNewlyCreatedDBObject(torus, true);
            torus.RecordHistory = true;
            torus.CreateTorus(10.0, 20.0);

            // Unions run in the order pyramid, sphere, torus, each one folded into box.
            box.BooleanOperation(BooleanOperationType.BoolUnite, pyramid);
            box.BooleanOperation(BooleanOperationType.BoolUnite, sph);
            box.BooleanOperation(BooleanOperationType.BoolUnite, torus);

            trans.Commit();
          }
          SaveAs(db, string.Format("Solid3d_ShBoolean_12347_"));
          DxfOut(db, string.Format("Solid3d_ShBoolean_12347_AC27_"));
        }
      }
    }

    /// <summary>
    /// Creates a material with a planar-mapped diffuse map and a grey override colour and stores it
    /// in the material dictionary under its name. It prints every dictionary entry and returns the
    /// Material, which is not disposed here.
    /// </summary>
    private Material Add_MaterialTest(Database db, TransactionManager tm)
    {
      // Starts its own transaction from tm; when called inside an open transaction, as in the
      // subentity material test, this one is nested and its Commit does not end the outer one.
      using(Transaction trans = tm.StartTransaction())
      using(Mapper mapper = new Mapper(Projection.Planar, Tiling.Tile, Tiling.Tile, AutoTransform.None, Matrix3d.Identity))
      {
        // The constructor set both tilings to Tile; they are then changed to Crop for U and Mirror
        // for V.
        mapper.UTiling = Tiling.Crop;
        mapper.VTiling = Tiling.Mirror;

        string sFilename = GetFileForRead("OdWriteEx.jpg", "*.jpg");
        MaterialTexture texture = new MaterialTexture();
        MaterialMap mapDef = new MaterialMap(Source.File, texture, 50.0, mapper);
        // Grey RGB colour 160, 160, 160, applied through Method.Override with factor 1.0.
        EntityColor TestColor = new EntityColor(160, 160, 160);
        MaterialColor material = new MaterialColor(Method.Override, 1.0, TestColor);
        MaterialDiffuseComponent mdc = new MaterialDiffuseComponent(material, mapDef);

        Material matTest = new Material();
        matTest.Name = "TestMaterial";
        matTest.Description = "New Material";
        matTest.Diffuse = mdc;

        using (DBDictionary materials = (DBDictionary)trans.GetObject(db.MaterialDictionaryId, OpenMode.ForWrite))
        {
          // SetAt stores the material under its Name key. The object is then registered through
          // the manager's top transaction, which is the one started in this method.
          materials.SetAt(matTest.Name, matTest);
          tm.AddNewlyCreatedDBObject(matTest, true);

          //Print all MaterialDictionary
          foreach(DBDictionaryEntry item in materials)
            PrintAllProps(item);
        }

        trans.Commit();

        return matTest;
      }
    }

    /// <summary>
    /// Adds a material, then a history-recording box, and assigns the material to face subentity 1
    /// of the box before saving.
    /// </summary>
    private void Solid3d_ShSubentMaterial_12347_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        using (Database db = CreateDatabase(true, true))
        {
          using(Transaction trans = db.TransactionManager.StartTransaction())
          {
            // Called while trans is open, so the helper's transaction nests inside it and the
            // material is committed together with trans.
            Material _Material = Add_MaterialTest(db, db.TransactionManager);

            using (Solid3d solid = new Solid3d())
            using (BlockTableRecord space = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
            {
              space.AppendEntity(solid);
              trans.AddNewlyCreatedDBObject(solid, true);
              solid.RecordHistory = true;
              solid.CreateBox(4, 5, 6);

              SubentityId subId = new SubentityId(SubentityType.Face, new IntPtr(1));
              // SetSubentityMaterial needs the material's ObjectId, which exists because the
              // helper already added it to the material dictionary.
              solid.SetSubentityMaterial(subId, _Material.ObjectId);

              trans.Commit();
              _Material.Dispose();
            }
          }
          SaveAs(db, string.Format("Solid3d_ShSubentMaterial_12347_"));
        }
      }
    }

    /// <summary>
    /// Revolves a thin rectangular region by pi around a Y-direction axis, using both Revolve and
    /// CreateRevolvedSolid. The region is first unattached, then in the database, then reopened by
    /// id; finally a polyline and a circle read from revolve.dwg are revolved.
    /// </summary>
    public void Solid3d_ShRevolved_12348_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);
        string sFilename;
        using (Database db = CreateDatabase(true, true))
        {
          // The axis point at x 16.7 lies 0.6 beyond the profile's far edge at x 16.1, so the
          // profile (x 16 to 16.1, y 5 to 8) does not touch the axis; its z matches the polyline
          // Elevation of 10.5.
          Point3d axPnt  = new Point3d(16.7, 5.00, 10.5);
          double angle = 3.1415926535897931;
          Polyline revPolyline = new Polyline();
          // Reset(false, 0) clears the polyline's vertices before four are added, forming a closed
          // rectangle 0.1 wide and 3 high.
          revPolyline.Reset(false, 0);
          revPolyline.AddVertexAt(0, new Point2d(16, 5));
          revPolyline.AddVertexAt(1, new Point2d(16.1, 5));
          revPolyline.AddVertexAt(2, new Point2d(16.1, 8));
          revPolyline.AddVertexAt(3, new Point2d(16, 8));
          revPolyline.Closed = true;
          revPolyline.Elevation = 10.5;
          RevolveOptionsBuilder opt6 = new RevolveOptionsBuilder();

          ObjectId reg;
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {

            // Regions are built while the polyline is not yet in the database; only the first
            // region is used, and each revolve runs only when at least one region came back.
            DBObjectCollection curveCollection = new DBObjectCollection();
            curveCollection.Add(revPolyline);
            DBObjectCollection regionCollection = Teigha.DatabaseServices.Region.CreateFromCurves(curveCollection);

            using(Solid3d rev1 = new Solid3d())
            {
              btr.AppendEntity(rev1);
              trans.AddNewlyCreatedDBObject(rev1, true);
              rev1.RecordHistory = true;

              if (regionCollection.Count > 0)
              {
                // Revolve is used here and CreateRevolvedSolid (draft 0, default RevolveOptions)
                // below on the same region, and each result gets its own displacement.
                rev1.Revolve((Region)regionCollection[0], axPnt, Vector3d.YAxis, angle);
                rev1.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
              }
            }

            using (Solid3d rev2 = new Solid3d())
            {
              btr.AppendEntity(rev2);
              trans.AddNewlyCreatedDBObject(rev2, true);
              rev2.RecordHistory = true;

              if (regionCollection.Count > 0)
              {
                rev2.CreateRevolvedSolid((Region)regionCollection[0], axPnt, Vector3d.YAxis, angle, 0.0, opt6.ToRevolveOptions());
                rev2.TransformBy(Matrix3d.Displacement(new Vector3d(10, 10, 0)));
              }
            }

            // The first region and its collection were never added to the database and are
            // disposed here.
            regionCollection[0].Dispose();
            regionCollection.Dispose();

            // The same polyline is coloured green and appended, so the regions below are built
            // from a curve that is already in the database.
            revPolyline.Color = Color.FromRgb(0, 255, 0);

            btr.AppendEntity(revPolyline);
            trans.AddNewlyCreatedDBObject(revPolyline, true);

            DBObjectCollection curveCollectionGreen = new DBObjectCollection();
            curveCollectionGreen.Add(revPolyline);
            DBObjectCollection regionCollectionGreen = Teigha.DatabaseServices.Region.CreateFromCurves(curveCollectionGreen);

            using(Region regKernel = (Region)regionCollectionGreen[0])
            {
              // The region is appended and its ObjectId kept in reg for the next transaction; it
              // is revolved twice before its using block ends.
              reg = btr.AppendEntity(regKernel);
              trans.AddNewlyCreatedDBObject(regKernel, true);

              using (Solid3d rev1 = new Solid3d())
              {
                btr.AppendEntity(rev1);
                trans.AddNewlyCreatedDBObject(rev1, true);
                rev1.RecordHistory = true;

                if (regionCollectionGreen.Count > 0)
                {
                  rev1.Revolve((Region)regionCollectionGreen[0], axPnt, Vector3d.YAxis, angle);
                  rev1.TransformBy(Matrix3d.Displacement(new Vector3d(20, 0, 0)));
                }
              }

              using (Solid3d rev2 = new Solid3d())
              {
                btr.AppendEntity(rev2);
                trans.AddNewlyCreatedDBObject(rev2, true);
                rev2.RecordHistory = true;

                if (regionCollectionGreen.Count > 0)
                {
                  rev2.CreateRevolvedSolid((Region)regionCollectionGreen[0], axPnt, Vector3d.YAxis, angle, 0.0, opt6.ToRevolveOptions());
                  rev2.TransformBy(Matrix3d.Displacement(new Vector3d(20, 0, 0)));
                }
              }

              //Clean Region
              regionCollectionGreen.Dispose();
            }
            
            trans.Commit();
          }

          // In a new transaction the region saved in reg is reopened for write, once for rev3 and
          // once for rev6, so both revolves use an object read back from the database.
          using (Transaction trans = db.TransactionManager.StartTransaction())
          {

            using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
            {
              using(Solid3d rev3 = new Solid3d())
              {
                btr.AppendEntity(rev3);
                trans.AddNewlyCreatedDBObject(rev3, true);
                rev3.RecordHistory = true;

                using (Region reg_15 = (Region)trans.GetObject(reg, OpenMode.ForWrite))
                {
                  rev3.Revolve(reg_15, axPnt, Vector3d.YAxis, angle);
                  rev3.TransformBy(Matrix3d.Displacement(new Vector3d(-10, 0, 0)));
                }
              }

              using (Solid3d rev6 = new Solid3d())
              {
                btr.AppendEntity(rev6);
                trans.AddNewlyCreatedDBObject(rev6, true);
                rev6.RecordHistory = true;

                using (Region reg_15 = (Region)trans.GetObject(reg, OpenMode.ForWrite))
                {
                  rev6.CreateRevolvedSolid(reg_15, axPnt, Vector3d.YAxis, angle, 0, opt6.ToRevolveOptions());
                  rev6.TransformBy(Matrix3d.Displacement(new Vector3d(-10, 10, 0)));
                }
              }
            }
            trans.Commit();
          }

          SaveAs(db, string.Format("Solid3d_ShRevolved_12348_"));
        }

        // Reads revolve.dwg and revolves its curves around the axis given by a line in that
        // drawing.
        sFilename = GetFileForRead("revolve.dwg", "*.dwg");
        using (Database db = CreateDatabase(false, true))
        {
          db.ReadDwgFile(sFilename, System.IO.FileShare.Read, false, "");
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            ObjectId id;

            // Everything below depends on finding the line by handle; its StartPoint is the axis
            // point and its Delta, end minus start, is the axis direction.
            if(db.TryGetObjectId(new Handle(575), out id))
            {
              Line lineDrct = (Line)trans.GetObject(id, OpenMode.ForRead);

              // The polyline and the circle are each revolved only if their handles resolve, both
              // by Math.PI with draft 0; they are opened for read because they serve only as
              // profiles.
              if(db.TryGetObjectId(new Handle(573), out id))
              {
                Polyline pline = (Polyline)trans.GetObject(id, OpenMode.ForRead);
                using (Solid3d rev = new Solid3d())
                {
                  btr.AppendEntity(rev);
                  trans.AddNewlyCreatedDBObject(rev, true);
                  rev.RecordHistory = true;
                  RevolveOptionsBuilder opt6 = new RevolveOptionsBuilder();

                  rev.CreateRevolvedSolid(pline, lineDrct.StartPoint, lineDrct.Delta, Math.PI, 0.0, opt6.ToRevolveOptions());
                  rev.TransformBy(Matrix3d.Displacement(new Vector3d(0, 20, 0)));
                }
              }

              if (db.TryGetObjectId(new Handle(574), out id))
              {
                Circle pCircle = (Circle)trans.GetObject(id, OpenMode.ForRead);
                using (Solid3d rev = new Solid3d())
                {
                  btr.AppendEntity(rev);
                  trans.AddNewlyCreatedDBObject(rev, true);
                  rev.RecordHistory = true;
                  RevolveOptionsBuilder opt6 = new RevolveOptionsBuilder();

                  rev.CreateRevolvedSolid(pCircle, lineDrct.StartPoint, lineDrct.Delta, Math.PI, 0.0, opt6.ToRevolveOptions());
                  rev.TransformBy(Matrix3d.Displacement(new Vector3d(0, 30, 0)));
                }
              }
            }

            trans.Commit();
          }

          SaveAs(db, string.Format("ShRevolved_12348_"));
        }
      }
    }

    /// <summary>
    /// Makes one extrusion and one sweep with RecordHistory on, both with default SweepOptions, and
    /// saves the drawing.
    /// </summary>
    public void Solid3d_ShSweep_12348_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);
        // Sweep.
        using (Database db = CreateDatabase(true, true))
        {
          using (Transaction trans = db.TransactionManager.StartTransaction())
          using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            SweepOptionsBuilder opt6 = new SweepOptionsBuilder();

            Plane sweepBaseProfile = new Plane(new Point3d(0, 0, 0), Vector3d.ZAxis);

            Circle circProf1 = new Circle(new Point3d(-10,0,0), Vector3d.ZAxis, 2);
            using (Solid3d sol1 = new Solid3d())
            {
              btr.AppendEntity(sol1);
              trans.AddNewlyCreatedDBObject(sol1, true);
              sol1.RecordHistory = true;
              // The radius-2 circle centred at (-10, 0, 0) is extruded along Vector3d.ZAxis.
              sol1.CreateExtrudedSolid(circProf1, Vector3d.ZAxis, opt6.ToSweepOptions());
            }

            Point3d axPnt = new Point3d(16.55, 5.00, 10.5);
            // The sweep path is a 10-unit line along z starting at axPnt; the 0.05-radius profile
            // circle is centred on that start with a Z normal, so the profile is perpendicular to
            // the path.
            Line line2 = new Line(axPnt, new Point3d(16.55, 5.00, 20.5));
            Circle circProf2 = new Circle(axPnt, Vector3d.ZAxis, 0.05);
            using (Solid3d sol2 = new Solid3d())
            {
              btr.AppendEntity(sol2);
              trans.AddNewlyCreatedDBObject(sol2, true);
              sol2.RecordHistory = true;

              sol2.CreateSweptSolid(circProf2, line2, opt6.ToSweepOptions());
              sol2.TransformBy(Matrix3d.Displacement(new Vector3d(50, 12, 0)));
            }

            trans.Commit();
          }
          SaveAs(db, string.Format("Solid3d_ShSweep_12348_"));
        }
      }
    }
    /// <summary>
    /// Writes each LoftOptions property as its name and value, one line per property; it is called
    /// before and after lofting so any change made by CreateLoftedSolid shows in the log.
    /// </summary>
    private void printLoftOptions(LoftOptions lfOpt)
    {
      WriteLine("AlignDirection - " + lfOpt.AlignDirection.ToString(), new object[0]);
      WriteLine("ArcLengthParam - " + lfOpt.ArcLengthParam.ToString(), new object[0]);
      WriteLine("Closed - " + lfOpt.Closed.ToString(), new object[0]);
      WriteLine("NoTwist - " + lfOpt.NoTwist.ToString(), new object[0]);
      WriteLine("Ruled - " + lfOpt.Ruled.ToString(), new object[0]);
      WriteLine("VirtualGuide - " + lfOpt.VirtualGuide.ToString(), new object[0]);
      WriteLine("Simplify - " + lfOpt.Simplify.ToString(), new object[0]);
      WriteLine("DraftEnd - " + lfOpt.DraftEnd.ToString(), new object[0]);
      WriteLine("DraftEndMag - " + lfOpt.DraftEndMag.ToString(), new object[0]);
      WriteLine("DraftStart - " + lfOpt.DraftStart.ToString(), new object[0]);
      WriteLine("DraftStartMag - " + lfOpt.DraftStartMag.ToString(), new object[0]);
      WriteLine("NormalOption - " + lfOpt.NormalOption.ToString(), new object[0]);
    }
    /// <summary>
    /// Lofts two circles along two guide lines into one history-recording solid and saves DWG and
    /// DXF under sFileName; when bAll is true it also writes two older versions.
    /// </summary>
    private void Solid3d_ShLoft_Test(string sFileName, LoftOptions lfOpt, bool bAll)
    {
      Circle circle1 = new Circle(new Point3d(18, 8, 15.50), Vector3d.ZAxis, 2);
      Circle circle2 = new Circle(new Point3d(18, 8, 17.50), Vector3d.ZAxis, 1);

      // The guides join the circle rims. circle1 (centre x 18, radius 2) reaches x 20 and 16 at z
      // 15.5, and circle2 (radius 1) reaches x 19 and 17 at z 17.5, matching the line ends.
      Line linPath1 = new Line(new Point3d(20, 8, 15.50), new Point3d(19, 8, 17.50));
      Line linPath2 = new Line(new Point3d(16, 8, 15.50), new Point3d(17, 8, 17.50));

      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction trans = db.TransactionManager.StartTransaction())
        using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
        {
          WriteLine("   Start LoftOptions", new object[0]);
          printLoftOptions(lfOpt);
          // Cross sections and guides are passed in order, and the path argument is null.
          Entity[] _ents1 = new Entity[2] { circle1, circle2 };
          Entity[] _paths = new Entity[2] { linPath1, linPath2 };

          using (Solid3d sol6 = new Solid3d())
          {
            btr.AppendEntity(sol6);
            trans.AddNewlyCreatedDBObject(sol6, true);
            sol6.RecordHistory = true;
            sol6.CreateLoftedSolid(_ents1, _paths, null, lfOpt);
            WriteLine("   LoftOptions after loftSolid ", new object[0]);
            printLoftOptions(lfOpt);
          }
          trans.Commit();
        }

        SaveAs(db, sFileName);
        DxfOut(db, sFileName);

        // Every caller in this class passes false, so only the default-version files are written
        // by those calls.
        if (bAll)
        {
          SaveAs(db, sFileName + "24_", DwgVersion.AC1024);
          SaveAs(db, sFileName + "21_", DwgVersion.AC1021);
          DxfOut(db, sFileName + "24_", DwgVersion.AC1024);
          DxfOut(db, sFileName + "21_", DwgVersion.AC1021);
        }
      }
    }

    /// <summary>
    /// Lofts three circles at different heights and radii with no guides and no path, then saves
    /// DWG and DXF under sFileName.
    /// </summary>
    private void Solid3d_ShLoft_CrossSect_Test(string sFileName, LoftOptions lfOpt)
    {
      Circle circle1 = new Circle(new Point3d(9.19, -2.16, -3.83), Vector3d.ZAxis, 2.4);
      Circle circle2 = new Circle(new Point3d(9.16, -1.4, 0.34), Vector3d.ZAxis, 3.58);
      Circle circle3 = new Circle(new Point3d(9.44, -1.77, 4.43), Vector3d.ZAxis, 2.1663);

      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction trans = db.TransactionManager.StartTransaction())
        using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
        {
          Entity[] _ents1 = new Entity[3] { circle1, circle2, circle3 };
          // An empty guide array, not null, is passed to CreateLoftedSolid.
          Entity[] _paths = new Entity[0];

          using (Solid3d sol6 = new Solid3d())
          {
            btr.AppendEntity(sol6);
            trans.AddNewlyCreatedDBObject(sol6, true);
            sol6.RecordHistory = true;
            sol6.CreateLoftedSolid(_ents1, _paths, null, lfOpt);
            WriteLine("   LoftOptions after loftSolid ", new object[0]);
            printLoftOptions(lfOpt);
          }
          trans.Commit();
        }

        SaveAs(db, sFileName);
        DxfOut(db, sFileName);
      }
    }

    /// <summary>
    /// Runs the two-guide loft once with default options and then once per changed option. It then
    /// runs the three-section loft with Closed false and with Closed true, and each call gets its
    /// own output prefix.
    /// </summary>
    public void Solid3d_ShLoft_12348_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        SystemObjects.DynamicLinker.LoadApp("TD_3DSolidHistory", false, false);

        // The builder is reused. Each step reassigns the option changed in the step before,
        // changes one new option, and calls ToLoftOptions just before that run.
        LoftOptionsBuilder opt6 = new LoftOptionsBuilder();
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_", opt6.ToLoftOptions(), false);
        opt6.Simplify = false;
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_SimplifyFalse_", opt6.ToLoftOptions(), false);

        opt6.Simplify = true;
        opt6.AlignDirection = false;
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_AlignDirectionFalse_", opt6.ToLoftOptions(), false);

        opt6.AlignDirection = true;
        opt6.Ruled = true;
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_RuledTrue_", opt6.ToLoftOptions(), false);

        opt6.Ruled = false;
        opt6.NoTwist = false;
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_NoTwistFalse_", opt6.ToLoftOptions(), false);

        opt6.NoTwist = true;
        opt6.ArcLengthParam = true;
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_ArcLengthParamTrue_", opt6.ToLoftOptions(), false);

        opt6.ArcLengthParam = false;
        opt6.VirtualGuide = false;
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_VirtualGuideFalse_", opt6.ToLoftOptions(), false);

        opt6.VirtualGuide = true;
        // DraftEndMag 0.1 and DraftEnd 2 are set together and apply only to this last two-guide
        // run, since no later call uses opt6.
        opt6.DraftEndMag = 0.1;
        opt6.DraftEnd = 2;
        Solid3d_ShLoft_Test("Solid3d_ShLoft_12348_DraftEnd_", opt6.ToLoftOptions(), false);

        // A fresh builder is used, so Closed is the only option the cross-section runs change from
        // the builder's defaults.
        LoftOptionsBuilder opt6_ = new LoftOptionsBuilder();
        Solid3d_ShLoft_CrossSect_Test("Solid3d_ShLoft_12348_ClosedFalse_", opt6_.ToLoftOptions());
        opt6_.Closed = true;
        Solid3d_ShLoft_CrossSect_Test("Solid3d_ShLoft_12348_ClosedTrue_", opt6_.ToLoftOptions());
      }
    }
  }
}
