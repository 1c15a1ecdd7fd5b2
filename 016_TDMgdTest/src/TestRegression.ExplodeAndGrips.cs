/*
 * Regression tests for drawing databases, each run on its own. They create or read databases,
 * change or inspect entities inside transactions, and check the results with Assert, either
 * against expected values or against the exact error message the library throws. Some tests read
 * sample DWG files and look up objects by fixed handles. If a handle is missing, that check is
 * skipped rather than failed. Three nested classes supply custom grip behaviour: one overrule logs
 * the default grips, and the other swaps them for a single drawn grip that tracks its own position
 * when dragged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Windows.Documents.Serialization;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Polyline = Teigha.DatabaseServices.Polyline;

namespace TD_MgdTest
{
  partial class TestRegression : TestCore
  {
    /// <summary>
    /// Expects two errors. Appending to a second database a line whose layer was set while the
    /// first database existed must fail with eWrongDatabase. Setting a layer when no working
    /// database exists must fail with eNoDatabase. In each case bIsException stays false unless the
    /// expected catch runs, so the following Assert fails if no exception is thrown.
    /// </summary>
    void WorkingDatabase_14645_Test()
    {
      bool bIsException = false;
      // The first database gets the custom layer and two committed lines, one of them on that
      // layer, and is saved before the second database is tried.
      using (Database pDb = CreateDatabase(true, true))
      {
        string layerName = "ASDK_MYLAYER";
        Test.createNewLayer(pDb, layerName);
        Line firstLine = new Line(new Point3d(1, 0, 0), new Point3d(10, 0, 0));
        Line secondLine = new Line(new Point3d(5, 10, 0), new Point3d(15, 10, 0));
        firstLine.Layer = layerName;

        using (Transaction pTrans = pDb.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord pSpaceBlock = (BlockTableRecord)pTrans.GetObject(pDb.CurrentSpaceId, OpenMode.ForWrite))
          {

            pSpaceBlock.AppendEntity(firstLine);
            pSpaceBlock.AppendEntity(secondLine);
            pTrans.AddNewlyCreatedDBObject(firstLine, true);
            pTrans.AddNewlyCreatedDBObject(secondLine, true);
          }

          pTrans.Commit();
        }
        SaveAs(pDb, String.Format("WorkingDatabase_14645_"));

        // This line is built outside any database but takes its layer by name while the first
        // database is still open and undisposed.
        Line firstLineAnother = new Line(new Point3d(1, 0, 0), new Point3d(10, 0, 0));
        firstLineAnother.Layer = layerName;

        using (Database pDbAnother = CreateDatabase(true, true))
        {
          try
          {
            using (Transaction pTrans = pDbAnother.TransactionManager.StartTransaction())
            {
              using (BlockTableRecord pSpaceBlock = (BlockTableRecord)pTrans.GetObject(pDbAnother.CurrentSpaceId, OpenMode.ForWrite))
              {
                pSpaceBlock.AppendEntity(firstLineAnother);
              }

              pTrans.Commit();
            }
          }
          catch (System.Exception ex)
          {
            Assert(ex.Message == "eWrongDatabase");
            bIsException = true;
          }
          Assert(bIsException);
        }
      }

      // Clearing the working database means a layer name can no longer be resolved, which is the
      // condition the second check relies on.
      HostApplicationServices.WorkingDatabase = null;
      using (Database pDbAnother = new Database(true, true))
      {
        // Reset so the second check cannot pass on the result of the first.
        bIsException = false;
        try
        {
          Line entity = new Line(new Point3d(1, 0, 0), new Point3d(10, 0, 0));
          entity.Layer = "0";
        }
        catch (System.Exception ex)
        {
          Assert(ex.Message == "eNoDatabase");
          bIsException = true;
        }

        Assert(bIsException);
      }
    }

    /// <summary>
    /// A new database is expected to start non-annotative, and the flag must read back as true once
    /// set.
    /// </summary>
    void Database_AnnotativeDwg_14755_Test()
    {
      using var database = CreateDatabase(true, true);
      Assert(!database.AnnotativeDwg);
      database.AnnotativeDwg = true;
      Assert(database.AnnotativeDwg);
      return;
    }

    /// <summary>
    /// Colour and thickness are set on a line that belongs to no database. SetDatabaseDefaults must
    /// then leave both values as they were, so the copies taken beforehand must still compare
    /// equal.
    /// </summary>
    void SetColor_NDBROObject_14763_Test()
    {
      using var database = CreateDatabase(true, true);
      Line acLin = new Line(new Point3d(1, 0, 0), new Point3d(10, 0, 0));
      acLin.Color = Color.FromRgb(50, 60, 70);
      acLin.Thickness = 3;

      Color colCopy = acLin.Color;
      double iThickness = acLin.Thickness;

      acLin.SetDatabaseDefaults(database);

      Assert(colCopy == acLin.Color);
      Assert(iThickness == acLin.Thickness);
      return;
    }

    /// <summary>
    /// Reads the red, green and blue parts of the material's diffuse colour, logs them with the
    /// material name, and asserts each part against the expected byte.
    /// </summary>
    private void checkColor(Material entry, byte iRed, byte iGreen, byte iBlue)
    {
      EntityColor color = entry.Diffuse.Color.Color;
      WriteLine("Material name: {0}", new object[] { entry.Name });
      WriteLine("Material Color: {0} {1} {2}", new object[] { color.Red, color.Green, color.Blue });
      Assert(iRed == color.Red);
      Assert(iGreen == color.Green);
      Assert(iBlue == color.Blue);
    }
    /// <summary>
    /// Reads a sample drawing and checks the diffuse colours of six material dictionary entries.
    /// The three standard entries (ByBlock, ByLayer, Global) must be white (255, 255, 255). The
    /// other three must match fixed RGB triples. A missing name stops the test at GetAt.
    /// </summary>
    void Material_DiffuseProperty_14757_Test()
    {
      string sGetfilename = GetFileForRead("BricscadMaterials.dwg", "*.dwg");
      using (Database pDb = CreateDatabase(false, true))
      {
        pDb.ReadDwgFile(sGetfilename, FileOpenMode.OpenTryForReadShare, false, "");

        using (Transaction pTr = pDb.TransactionManager.StartTransaction())
        {
          using (DBDictionary pMatDict = (DBDictionary)pTr.GetObject(pDb.MaterialDictionaryId, OpenMode.ForRead))
          {
            Material pMatDictEntry = (Material)pTr.GetObject(pMatDict.GetAt("ByBlock"), OpenMode.ForRead);
            checkColor(pMatDictEntry, 255, 255, 255);
            pMatDictEntry = (Material)pTr.GetObject(pMatDict.GetAt("ByLayer"), OpenMode.ForRead);
            checkColor(pMatDictEntry, 255, 255, 255);
            pMatDictEntry = (Material)pTr.GetObject(pMatDict.GetAt("Global"), OpenMode.ForRead);
            checkColor(pMatDictEntry, 255, 255, 255);
            pMatDictEntry = (Material)pTr.GetObject(pMatDict.GetAt("Material1MadeBricscad"), OpenMode.ForRead);
            checkColor(pMatDictEntry, 63, 24, 239);
            pMatDictEntry = (Material)pTr.GetObject(pMatDict.GetAt("Material2MadeBricscad"), OpenMode.ForRead);
            checkColor(pMatDictEntry, 51, 215, 105);
            pMatDictEntry = (Material)pTr.GetObject(pMatDict.GetAt("Material3MadeBricscad"), OpenMode.ForRead);
            checkColor(pMatDictEntry, 121, 240, 23);
          }
          pTr.Commit();
        }
      }
    }

    /// <summary>
    /// Writes the given text plus the row and column indices into every cell. For example, text
    /// "table" in row 1, column 2 becomes "table 1 2". The row and column counts are read once
    /// before the loops.
    /// </summary>
    void FillTable(Table table, string text)
    {
      int iNumRows = table.Rows.Count;
      int iNumCols = table.Columns.Count;
      Assert(table.Rows.Count == iNumRows);
      Assert(table.Columns.Count == iNumCols);

      for (int row = 0; row < iNumRows; row++)
      {
        for (int col = 0; col < iNumCols; col++)
        {
          table.Cells[row, col].TextString = text + String.Format(" {0} {1}", row, col);
        }
      }
    }

    /// <summary>
    /// Builds a 4 by 4 table with 10-unit rows and columns, then checks hit testing and
    /// sub-selection. The table is appended and registered with the transaction before its size and
    /// layout are set.
    /// </summary>
    void SubSelection_HitTest_15200_Test()
    {
      Database pDb = CreateDatabase(true, true);
      using (Transaction pTrans = pDb.TransactionManager.StartTransaction())
      {
        BlockTableRecord pSpaceBlock = (BlockTableRecord)pDb.CurrentSpaceId.GetObject(OpenMode.ForWrite);
        try
        {
          using (Table table = new Table())
          {
            pSpaceBlock.AppendEntity(table);
            pTrans.AddNewlyCreatedDBObject(table, true);
            table.SetDatabaseDefaults(pDb);
            table.SetSize(4, 4);
            table.SetColumnWidth(10.0);
            table.SetRowHeight(10.0);
            table.GenerateLayout();

            FillTable(table, String.Format("table"));
            // With 10-unit cells, x = 25 lies in the third column band (20 to 30). The test
            // expects y = -25 to fall in the third row, since rows run downward, so both indices
            // are expected to be 2.
            Point3d pnt = new Point3d(25.0, -25.0, 0.0);
            Vector3d vec = Vector3d.ZAxis;
            TableHitTestInfo hit = table.HitTest(pnt, vec);

            Assert(2 == hit.Row);
            Assert(2 == hit.Column);

            Assert(!table.HasSubSelection);
            // Selects cells from (0,0) to (2,2), a 3 by 3 block. Reading SubSelection back must
            // give an equal range and set HasSubSelection.
            CellRange rng = CellRange.Create(table, 0, 0, 2, 2);
            table.SubSelection = rng;
            CellRange rng2 = table.SubSelection;
            Assert(table.HasSubSelection);
            Assert(rng == rng2);
          }
        }
        finally
        {
          // The block record is opened through ObjectId.GetObject rather than a using block, so it
          // is disposed here even if a table call throws.
          pSpaceBlock?.Dispose();
        }
        pTrans.Commit();
      }
    }

    /// <summary>
    /// Passes as long as looking up the runtime class for Mline throws nothing, because any
    /// exception propagates to the caller.
    /// </summary>
    void RXObjectException_14777_Test()
    {
      cl = RXObject.GetClass(typeof(Mline));
    }

    /// <summary>
    /// Logs the bulge flag and, for each vertex, its 2D point, segment type, bulge and start and
    /// end widths. The output before and after a reversal can then be compared line by line.
    /// </summary>
    void print_polyline(Polyline pline)
    {
      WriteLine("HasBulges = {0}", new object[] { pline.HasBulges });
      int iNumVertices = pline.NumberOfVertices;
      for (int i = 0; i < iNumVertices; ++i)
      {
        WriteLine("Point2dAt({0}) = {1}", new object[] { i, pline.GetPoint2dAt(i) });
        WriteLine("GetSegmentType = {0}", new object[] { pline.GetSegmentType(i) });
        WriteLine("GetBulgeAt({0}) = {1}", new object[] { i, pline.GetBulgeAt(i) });
        WriteLine("GetStartWidthAt({0}) = {1}", new object[] { i, pline.GetStartWidthAt(i) });
        WriteLine("GetEndWidthAt({0}) = {1}", new object[] { i, pline.GetEndWidthAt(i) });
      }
    }

    /// <summary>
    /// Reverses two polylines found by fixed handles in two sample files and prints each one before
    /// and after. The transactions are never committed, so disposing them discards the reversal,
    /// and the files on disk stay unchanged.
    /// </summary>
    void Polyline_ReverseCurve_15720_Test()
    {
      string fileForRead = GetFileForRead("PlineArcs.dwg", "*.dwg");
      using (Database db = CreateDatabase(false, false))
      {
        using (Transaction pTrans = db.TransactionManager.StartTransaction())
        {
          // The file is read after the transaction has started. The handle lookup only works once
          // the file's objects are loaded.
          db.ReadDwgFile(fileForRead, FileShare.ReadWrite, false, "");
          ObjectId id;
          if (db.TryGetObjectId(new Teigha.DatabaseServices.Handle(427), out id))
          {
            using (Polyline pline = (Polyline)pTrans.GetObject(id, OpenMode.ForWrite))
            {
              print_polyline(pline);
              pline.ReverseCurve();
              WriteLine("   ReverseCurve");
              print_polyline(pline);
            }
          }
        }
      }

      WriteLine("       poly_m_Arc.dwg");
      fileForRead = GetFileForRead("poly_m_Arc.dwg", "*.dwg");
      using (Database db = CreateDatabase(false, false))
      {
        using (Transaction pTrans = db.TransactionManager.StartTransaction())
        {
          db.ReadDwgFile(fileForRead, FileShare.ReadWrite, false, "");
          ObjectId id;
          if (db.TryGetObjectId(new Teigha.DatabaseServices.Handle(110), out id))
          {
            using (Polyline pline = (Polyline)pTrans.GetObject(id, OpenMode.ForWrite))
            {
              print_polyline(pline);
              pline.ReverseCurve();
              WriteLine("   ReverseCurve");
              print_polyline(pline);
            }
          }
        }
      }
    }

    /// <summary>
    /// Explodes every proxy entity in the current space of the given file and logs how many objects
    /// came out. The object is opened with openErased false and forceOpenOnLockedLayer true, so
    /// entities on locked layers are still visited.
    /// </summary>
    void ProxyExplode_Test(String fileForReadIn)
    {
      String sProxy = fileForReadIn;

      using (Database pDb = CreateDatabase(false, true))
      {
        pDb.ReadDwgFile(sProxy, FileShare.Read, false, "");

        using (Transaction pTr = pDb.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord pSpaceBlock = (BlockTableRecord)pTr.GetObject(pDb.CurrentSpaceId, OpenMode.ForRead, false))
          {
            foreach (ObjectId item in pSpaceBlock)
            {
              DBObject pEnt = item.GetObject(OpenMode.ForRead, false, true);
              if (pEnt is ProxyEntity)
              {
                using (DBObjectCollection objs = new DBObjectCollection())
                {
                  try
                  {
                    (pEnt as ProxyEntity).ExplodeGeometry(objs);
                    WriteLine("NumExploded ents " + objs.Count.ToString());
                  }
                  catch (System.Exception ex)
                  {
                    // An eCannotExplodeEntity failure still logs the count, which is whatever was
                    // collected before the throw. Any other exception is caught without output,
                    // and the loop moves on to the next entity.
                    if(ex.Message == "eCannotExplodeEntity")
                      WriteLine("NumExploded ents " + objs.Count.ToString());
                  }
                }
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Runs the proxy explode check on two sample files, one after the other, each with its own
    /// database.
    /// </summary>
    void ProxyExplode_15879_Test()
    {
      ProxyExplode_Test(GetFileForRead("proxy.dwg", "*.dwg"));
      ProxyExplode_Test(GetFileForRead("proxy2.dwg", "*.dwg"));
    }
    /// <summary>
    /// Explodes three hatches found by fixed handles. Handles 1689 and 1696 must explode into at
    /// least one object, and any exception fails the test. Handle 1693 may instead fail, but only
    /// with eCannotExplodeEntity, and that failure is logged together with the hatch handle.
    /// </summary>
    void Hatch_Explode_145_Test()
    {
      string sGetfilename = GetFileForRead("n7b.dwg", "*.dwg");
      using (Database pDb = CreateDatabase(false, true))
      {

        pDb.ReadDwgFile(sGetfilename, FileShare.Read, false, "");

        using (Transaction pTr = pDb.TransactionManager.StartTransaction())
        {
          ObjectId id;
          if (pDb.TryGetObjectId(new Teigha.DatabaseServices.Handle(1689), out id))
          {
            DBObject pDBObj = pTr.GetObject(id, OpenMode.ForRead);
            Assert(pDBObj != null);
            Hatch hat = pDBObj as Hatch;
            Assert(hat != null);
            DBObjectCollection objs = new DBObjectCollection();
            try
            {
              hat.Explode(objs);
              Assert(objs.Count > 0);
            }
            catch (System.Exception e)
            {
              // Assert(false) records the failure. The message is logged after it, provided Assert
              // returns normally.
              Assert(false);
              WriteToLog(e.Message);
            }
          }

          if (pDb.TryGetObjectId(new Teigha.DatabaseServices.Handle(1693), out id))
          {
            DBObject pDBObj = pTr.GetObject(id, OpenMode.ForRead);
            Assert(pDBObj != null);
            Hatch hat = pDBObj as Hatch;
            Assert(hat != null);
            DBObjectCollection objs = new DBObjectCollection();
            try
            {
              hat.Explode(objs);
              Assert(objs.Count > 0);
            }
            catch (System.Exception e)
            {
              // For this hatch, a refusal to explode is accepted. Any other message fails the
              // assertion.
              Assert(e.Message == "eCannotExplodeEntity");
              string prefix = "Hatch " + e.Message + ": ";
              WriteToLog(String.Format("{0}{1}", prefix, hat.Handle));
            }
          }

          if (pDb.TryGetObjectId(new Teigha.DatabaseServices.Handle(1696), out id))
          {
            DBObject pDBObj = pTr.GetObject(id, OpenMode.ForRead);
            Assert(pDBObj != null);
            Hatch hat = pDBObj as Hatch;
            Assert(hat != null);
            DBObjectCollection objs = new DBObjectCollection();
            try
            {
              hat.Explode(objs);
              Assert(objs.Count > 0);
            }
            catch (System.Exception e)
            {
              Assert(false);
              WriteToLog(e.Message);
            }
          }
        }
      }
      return;
    }
    /// <summary>
    /// Has no checks and always passes.
    /// </summary>
    void NewFormat_180_Test()
    {
      Assert(true);
    }

    /// <summary>
    /// Adds a log of the grip count after the default grip points are collected. The base call must
    /// run first, or the count would only cover whatever the caller put in the collection. The
    /// static instance gives a single object to register and unregister.
    /// </summary>
    public class GripVectorOverrule : GripOverrule
    {
      public static TestRegression.GripVectorOverrule overrule = new GripVectorOverrule();

      public GripVectorOverrule() { }

      public override void GetGripPoints(Teigha.DatabaseServices.Entity entity,
                                           Teigha.Geometry.Point3dCollection gripPoints,
                                           Teigha.Geometry.IntegerCollection snapModes,
                                           Teigha.Geometry.IntegerCollection geometryIds)
      {
        base.GetGripPoints(entity, gripPoints, snapModes, geometryIds);
        TestCore.WriteLine("grips size {0}", gripPoints.Count);
      }

    }

    /// <summary>
    /// A custom grip that draws itself as a small triangle, returns a fixed tooltip and accepts
    /// hot-grip and hover events without acting on them.
    /// </summary>
    public class GripDataTest : Teigha.DatabaseServices.GripData
    {
      public Point2d pp = new Point2d(2, 3);

      public override void OnGripStatusChanged(ObjectId entityId,
                                             Teigha.DatabaseServices.GripData.Status newStatus)
      {
        TestCore.WriteLine("OnGripStatusChanged");
      }

      public override bool ViewportDraw(
        Teigha.GraphicsInterface.ViewportDraw worldDraw,
        ObjectId entityId,
        Teigha.DatabaseServices.GripData.DrawType type,
        Point3d? imageGripPoint,
        int gripSizeInPixels)
      {
        // Obtains the number of pixels in the height and width of the visual representation of the unit squares
        Point2d pixels = worldDraw.Viewport.GetNumPixelsInUnitSquare(GripPoint);
        // Divides the grip size with the number of pixels to obtain the world coordinate
        double gripSize = gripSizeInPixels / pixels.Y;

        // The grip point is treated as an eye coordinate and moved into world space before the
        // triangle is built around it.
        Matrix3d e2w = worldDraw.Viewport.EyeToWorldTransform;
        Point3d center = GripPoint.TransformBy(e2w);

        // Four points make the outline: top-left, bottom-middle, top-right, then top-left again to
        // close the shape, which gives a downward-pointing triangle. For example, a 10-pixel grip
        // at 5 pixels per unit makes gripSize 2, so the corners sit 2 units from the centre.
        var points = new Point3dCollection();
        points.Add(new Point3d(center.X - gripSize, center.Y + gripSize, center.Z));
        points.Add(new Point3d(center.X, center.Y - gripSize, center.Z));
        points.Add(new Point3d(center.X + gripSize, center.Y + gripSize, center.Z));
        points.Add(new Point3d(center.X - gripSize, center.Y + gripSize, center.Z));
        worldDraw.Geometry.DeviceContextPolygon(points);

        return false;
      }

      public override string GetTooltip()
      {
        return String.Format("TestTooltip");
      }

      public override ReturnValue OnHotGrip(ObjectId entityId,
                                            Context contextFlags)
      {
        return ReturnValue.Ok;
      }
      public override ReturnValue OnHover(ObjectId entityId, Context contextFlags)
      {
        return ReturnValue.Ok;
      }
    }

    /// <summary>
    /// Replaces the entity's grips with one GripDataTest grip and moves that grip, not the entity,
    /// when it is dragged. The static instance is the one to register.
    /// </summary>
    public class GripTestOverrule : GripOverrule
    {
      public static GripTestOverrule overrule = new GripTestOverrule();

      public override void GetGripPoints(Entity entity,
                                         GripDataCollection grips,
                                         double curViewUnitSize,
                                         int gripSize,
                                         Vector3d curViewDir,
                                         GetGripPointsFlags bitFlags)
      {

        // The base method is not called, so this override supplies only this single grip at (10,
        // 0, 0).
        GripDataTest grip = new GripDataTest();
        grip.GripPoint = new Point3d(10.0, 0.0, 0.0);
        grips.Add(grip);
      }

      public override void MoveGripPointsAt(Entity entity,
                                            GripDataCollection grips,
                                            Teigha.Geometry.Vector3d offset,
                                            MoveGripPointsFlags bitFlags)
      {
        // Only the first grip is considered. With no grips the call does nothing.
        if (grips.Count == 0)
          return;
        // A custom grip is shifted by the drag offset, so (10, 0, 0) dragged by (1, 2, 0) ends at
        // (11, 2, 0), while the entity itself stays unchanged. Any other grip type is passed to
        // the default handling.
        GripDataTest grip = grips[0] as GripDataTest;
        if (grip != null)
          grip.GripPoint += offset;
        else
          base.MoveGripPointsAt(entity, grips, offset, bitFlags);
      }

      static Dictionary<ObjectId, GripDataCollection> _ents_handled = new Dictionary<ObjectId, GripDataCollection>();
    }
  }
}
