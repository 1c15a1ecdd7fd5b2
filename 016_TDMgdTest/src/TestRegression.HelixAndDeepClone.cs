/*
 * Regression tests for the Teigha drawing database. Most methods follow the same pattern: create a
 * database or read one from a template drawing, start a transaction, open the current space for
 * write, append entities and register them with the transaction, then set properties and check the
 * read-back values with TestCore.Assert. Each method commits its transaction and most then save
 * the database under a test-specific prefix. printHelixParameters logs helix state, and
 * AddRegAppTableRecord registers an application name in a nested transaction of its own before
 * extended data that names it is assigned.
 */
using System;
using System.Linq;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using Teigha.Colors;
using Exception = System.Exception;

#pragma warning disable CS8602 // Dereference of a possibly null reference.
#pragma warning disable CS8604 // Possible null reference argument.

namespace TD_MgdTest
{
  internal partial class TestRegression : TestCore
  {
    #region TestRegression
    /// <summary>
    /// Reads the helix and writes its point counts, its NURBS and fit data (through printNurbData
    /// and printFitData) and its geometric parameters to the test output. It changes nothing, so
    /// the negative-height test can call it on a helix that has just been appended and has not been
    /// configured yet.
    /// </summary>
    private void printHelixParameters(Helix helix)
    {
      TestCore.WriteLine("Helix.NumFitPoints = {0}", helix.NumFitPoints);
      TestCore.WriteLine("Helix.NumControlPoints = {0}", helix.NumControlPoints);
      printNurbData(helix.NurbsData);
      printFitData(helix.FitData);
      TestCore.WriteLine("Helix.AxisVector = {0}", helix.AxisVector.ToString());
      TestCore.WriteLine("Helix.BaseRadius = {0}", helix.BaseRadius);
      TestCore.WriteLine("Helix.Height = {0}", helix.Height);
      TestCore.WriteLine("Helix.TopRadius = {0}", helix.TopRadius);
      TestCore.WriteLine("Helix.TurnHeight = {0}", helix.TurnHeight);
      TestCore.WriteLine("Helix.Turns = {0}", helix.Turns);
      TestCore.WriteLine("Helix.TotalLength = {0}", helix.TotalLength);
      TestCore.WriteLine("Helix.TurnSlope = {0}", helix.TurnSlope);
      TestCore.WriteLine("Helix.Twist = {0}", helix.Twist);
      TestCore.WriteLine("Helix.StartPoint = {0}", helix.StartPoint.ToString());
      TestCore.WriteLine("Helix.Constrain = {0}", helix.Constrain);
    }

    /// <summary>
    /// Builds two helices that share axis, start point, top radius and turns and differ only in the
    /// sign of the height they are given (-27 versus 27). After CreateHelix, both must report
    /// height 27. The negative one must also report an axis of -Y, which shows that the sign is
    /// carried by the axis direction rather than the height.
    /// </summary>
    private void HelixNegativeHeightTest_7416()
    {
      string saveName = string.Format("HelixNegativeHeight_7416_");
      using (Database db1 = TestCore.CreateDatabase(true, true))
      {
        using (Transaction testTrans2 = db1.TransactionManager.StartTransaction())
        {
          // The block record is opened through ObjectId.GetObject rather than through the
          // transaction, and the finally block below disposes it even if a helix setter throws.
          BlockTableRecord btrMS = (BlockTableRecord)db1.CurrentSpaceId.GetObject(OpenMode.ForWrite);
          try
          {
            Helix hx = new Helix();
            btrMS.AppendEntity(hx);
            testTrans2.AddNewlyCreatedDBObject(hx, true);
            printHelixParameters(hx);
            // The displacement is applied before the axis, start point and axis point are set, so
            // the later assignments work on the already moved entity.
            hx.TransformBy(Matrix3d.Displacement(new Vector3d(50.0, 12.0, 0)));
            hx.AxisVector = Vector3d.YAxis;
            Point3d point = new Point3d(0.5, 0, 0);
            hx.StartPoint = point;
            hx.SetAxisPoint(new Point3d(0.0, 0, 0), false);
            // With the height constraint set first, TopRadius, Height and Turns are assigned, and
            // CreateHelix then regenerates the curve before the assertions read the values back.
            hx.Constrain = ConstrainType.Height;
            hx.TopRadius = 2.0;
            hx.Height = -27.0;
            hx.Turns = 4.0;
            hx.CreateHelix();
            // Worked case: Height was assigned -27.0 with AxisVector +Y; the expected result is
            // Height 27.0 with AxisVector -Y, while TopRadius stays 2.0.
            TestCore.Assert(27.0 == hx.Height);
            TestCore.Assert(-Vector3d.YAxis == hx.AxisVector);
            TestCore.Assert(2.0 == hx.TopRadius);
            // Control helix with the same setup and a positive height, moved to Y = -12 instead of
            // +12. Its height must read back unchanged as 27.
            Helix hx1 = new Helix();
            btrMS.AppendEntity(hx1);
            testTrans2.AddNewlyCreatedDBObject(hx1, true);
            hx1.TransformBy(Matrix3d.Displacement(new Vector3d(50.0, -12.0, 0)));
            hx1.AxisVector = Vector3d.YAxis;
            hx1.StartPoint = point;
            hx1.SetAxisPoint(new Point3d(0.0, 0, 0), false);
            hx1.Constrain = ConstrainType.Height;
            hx1.TopRadius = 2.0;
            hx1.Height = 27.0;
            hx1.Turns = 4.0;
            hx1.CreateHelix();
            TestCore.Assert(27.0 == hx1.Height);
            Helix hx2 = new Helix();
            hx2.TransformBy(Matrix3d.Displacement(new Vector3d(50.0, 12.0, 0)));
            hx2.AxisVector = Vector3d.YAxis;
            Point3d point2 = new Point3d(-0.5, 0.4, 0);
            hx2.StartPoint = point2;
            hx2.SetAxisPoint(new Point3d(0.0, 0, 0), false);
            hx2.Constrain = ConstrainType.Height;
          }
          finally
          {
            btrMS.Dispose();
          }
          // Commit happens after the block record has been disposed in the finally block; the save
          // then runs outside the transaction.
          testTrans2.Commit();
        }
        TestCore.SaveAs(db1, saveName);
      }
    }

    /// <summary>
    /// Creates a 5 × 6 × 7 wedge solid and checks three of its vertices, fetched as subentities by
    /// index. The expected coordinates show the wedge centred on the origin with half-extents 2.5,
    /// 3.0 and 3.5 in X, Y and Z.
    /// </summary>
    private void CreateWedgeTest_7550()
    {
      Database db = TestCore.CreateDatabase(true, true);
      // If database creation yields null, the test returns without asserting anything.
      if (db == null)
        return;
      using (Transaction transaction = db.TransactionManager.StartTransaction())
      {
        using (var spaceBlock = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          // A one-element path to the solid itself. The slot can only be filled once AppendEntity
          // has given the solid its ObjectId, so the path is built after appending.
          var parentIds = new ObjectId[1];
          using (var solid = new Solid3d())
          {
            solid.CreateWedge(5.0, 6.0, 7.0);
            parentIds[0] = spaceBlock.AppendEntity(solid);
            transaction.AddNewlyCreatedDBObject(solid, true);
            // Vertex index 1 must be (2.5, 3.0, -3.5). Indices 2 and 3 below must be (-2.5, 3.0,
            // 3.5) and (-2.5, -3.0, 3.5), so all three lie on the ±2.5/±3.0/±3.5 box.
            var subEntityId = new SubentityId(SubentityType.Vertex, (IntPtr)1);
            var path = new FullSubentityPath(parentIds, subEntityId);
            var point = (DBPoint)solid.GetSubentity(path);
            TestCore.Assert(new Point3d(2.5, 3.0, -3.5) == point.Position);
            subEntityId = new SubentityId(SubentityType.Vertex, (IntPtr)2);
            path = new FullSubentityPath(parentIds, subEntityId);
            point = (DBPoint)solid.GetSubentity(path);
            TestCore.Assert(new Point3d(-2.5, 3.0, 3.5) == point.Position);
            subEntityId = new SubentityId(SubentityType.Vertex, (IntPtr)3);
            path = new FullSubentityPath(parentIds, subEntityId);
            point = (DBPoint)solid.GetSubentity(path);
            TestCore.Assert(new Point3d(-2.5, -3.0, 3.5) == point.Position);
          }
        }
        transaction.Commit();
      }
      TestCore.SaveAs(db, string.Format("CreateWedgeFile_7550_"));
    }

    /// <summary>
    /// Reads a template drawing and adds four dimensions that use its _DOT block as arrowhead. The
    /// first two set the arrow blocks directly on the dimension. The third passes the block id to
    /// addDimStyle and checks the style record. The fourth passes arrow names to addDimStyle and
    /// checks how the style stores them.
    /// </summary>
    private void DimensionTest_7595(string fileForRead)
    {
      string fileName = GetFileForRead("templateBlockForDim.dwg", "*.dwg");
      using (Database db = CreateDatabase(false, true))
      {
        // The drawing is read before any transaction starts; it has to define the _DOT block that
        // the block table is indexed with below.
        db.ReadDwgFile(fileName, FileShare.Read, false, "");
        using (Transaction transaction = db.TransactionManager.StartTransaction())
        {
          using (var bt = (BlockTable)transaction.GetObject(db.BlockTableId, OpenMode.ForRead))
          {
            using (var spaceBlock = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
            {
              using (var dotBlock = (BlockTableRecord)transaction.GetObject(bt["_DOT"], OpenMode.ForRead))
              {
                var dotId = dotBlock.ObjectId;
                // Test RotatedDimension
                using (var dim = new RotatedDimension())
                {
                  spaceBlock.AppendEntity(dim);
                  transaction.AddNewlyCreatedDBObject(dim, true);
                  // Rotation is π/4 (45°). The extension line points are 15 units apart along X,
                  // and the dimension line point sits at their midpoint X = 7.5, raised 5 in Y.
                  dim.Rotation = Math.PI / 4;
                  dim.XLine1Point = new Teigha.Geometry.Point3d(0.0, 0.0, 0.0);
                  dim.XLine2Point = new Teigha.Geometry.Point3d(15.0, 0.0, 0.0);
                  dim.DimLinePoint = new Teigha.Geometry.Point3d(7.5, 5.0, 0.0);
                  dim.DimensionText = "RotatedDimension";
                  var dimStyleId = addDimStyle(db, "RotatedDimension Test", null, "", "");
                  dim.DimensionStyle = dimStyleId;
                  dim.Dimblk = dotId;
                  dim.Dimblk1 = dotId;
                  dim.Dimblk2 = dotId;
                  // The name-based arrow setters run after the id-based ones. The assertions that
                  // follow expect the ids to still equal dotId, so naming the arrow "Dot" must
                  // resolve to the same block.
                  dim.Dimblks = "Dot";
                  dim.Dimblk1s = "Dot";
                  dim.Dimblk2s = "Dot";
                  dim.Dimldrblks = "Dot";
                  TestCore.Assert(dotId == dim.Dimblk);
                  TestCore.Assert(dotId == dim.Dimblk1);
                  TestCore.Assert(dotId == dim.Dimblk2);
                }
                // Test RadialDimension
                using (var dim = new RadialDimension())
                {
                  spaceBlock.AppendEntity(dim);
                  transaction.AddNewlyCreatedDBObject(dim, true);
                  dim.Center = new Teigha.Geometry.Point3d(16.0, 0.0, 0.0);
                  dim.ChordPoint = new Teigha.Geometry.Point3d(16.0, 10.0, 0.0);
                  dim.LeaderLength = 1.0;
                  dim.DimensionText = "RadialDimension";
                  var dimStyleId = addDimStyle(db, "RadialDimensionStyle Test", null, "", "");
                  dim.DimensionStyle = dimStyleId;
                  dim.Dimblk1 = dotBlock.ObjectId;
                  var centerMarkSize = dim.CenterMarkSize;
                  var centerMarkType = dim.CenterMarkType;
                  dim.Dimblk = dotId;
                  dim.Dimblk1 = dotId;
                  dim.Dimblk2 = dotId;
                  TestCore.Assert(dotId == dim.Dimblk);
                  TestCore.Assert(dotId == dim.Dimblk1);
                  TestCore.Assert(dotId == dim.Dimblk2);
                }
                using (var dim = new RadialDimension())
                {
                  spaceBlock.AppendEntity(dim);
                  transaction.AddNewlyCreatedDBObject(dim, true);
                  dim.Center = new Teigha.Geometry.Point3d(18.0, 0.0, 0.0);
                  dim.ChordPoint = new Teigha.Geometry.Point3d(18.0, 10.0, 0.0);
                  dim.LeaderLength = 1.0;
                  dim.DimensionText = "RadialDimension";
                  // Here the block id is handed to addDimStyle. The assertions below expect the
                  // created style record itself to carry that id in Dimblk, Dimblk1 and Dimblk2,
                  // not just the dimension.
                  var dimStyleId = addDimStyle(db, "RadialDimensionStyle2 Test", dotId, "", "");
                  dim.DimensionStyle = dimStyleId;
                  dim.Dimblk1 = dotBlock.ObjectId;
                  var centerMarkSize = dim.CenterMarkSize;
                  var centerMarkType = dim.CenterMarkType;
                  using (var dimStyleRecord = (DimStyleTableRecord)transaction.GetObject(dimStyleId, OpenMode.ForRead))
                  {
                    TestCore.Assert(dotId == dimStyleRecord.Dimblk);
                    TestCore.Assert(dotId == dimStyleRecord.Dimblk1);
                    TestCore.Assert(dotId == dimStyleRecord.Dimblk2);
                  }
                }
                using (var dim = new RotatedDimension())
                {
                  spaceBlock.AppendEntity(dim);
                  transaction.AddNewlyCreatedDBObject(dim, true);
                  dim.Rotation = Math.PI / 4;
                  dim.XLine1Point = new Teigha.Geometry.Point3d(0.0, 20.0, 0.0);
                  dim.XLine2Point = new Teigha.Geometry.Point3d(15.0, 20.0, 0.0);
                  dim.DimLinePoint = new Teigha.Geometry.Point3d(7.5, 25.0, 0.0);
                  dim.DimensionText = "RotatedDimension2";
                  var dimBName = "_Oblique";
                  var dimName = "_Dot";
                  // The arrow names are passed with a leading underscore, "_Oblique" for the first
                  // pair and "_Dot" for the second arrow.
                  var dimStyleId = addDimStyle(db, "RotatedDimension2 Test", null, dimBName, dimName);
                  dim.DimensionStyle = dimStyleId;
                  using (var dimStyleRecord = (DimStyleTableRecord)transaction.GetObject(dimStyleId, OpenMode.ForRead))
                  {
                    // The style record is expected to store the names without the underscore:
                    // "_Oblique" reads back as "Oblique", so prefixing "_" must reproduce the
                    // input. Dimldrblks must also match Dimblk2s, the value passed as the last
                    // argument.
                    TestCore.Assert(dimBName == ("_" + dimStyleRecord.Dimblks));
                    TestCore.Assert(dimBName == ("_" + dimStyleRecord.Dimblk1s));
                    TestCore.Assert(dimName == ("_" + dimStyleRecord.Dimblk2s));
                    TestCore.Assert(dimStyleRecord.Dimldrblks == dimStyleRecord.Dimblk2s);
                    dimStyleRecord.Dimblks = dimBName;
                  }
                }
              }
            }
          }
          transaction.Commit();
        }
        var saveName = "DimensionTest_7595_";
        TestCore.SaveAs(db, string.Format(saveName));
      }
    }

    /// <summary>
    /// Deep-clones two lines into the same current space, then walks the resulting IdMapping. Each
    /// cloned entity is opened and shifted along X so the copies do not lie on top of the
    /// originals.
    /// </summary>
    private void DeepCloneObjects_7694()
    {
      string saveName = string.Format("DeepCloneObjects_test_");
      using (Database db = TestCore.CreateDatabase(true, true))
      {
        using (Transaction testTrans = db.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord cs = (BlockTableRecord)testTrans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            Line ln = new Line(new Point3d(0, 0, 0), new Point3d(1, 1, 0));
            ObjectId lnId = cs.AppendEntity(ln);
            testTrans.AddNewlyCreatedDBObject(ln, true);
            Line ln1 = new Line(new Point3d(0, 0, 0), new Point3d(1, 2, 0));
            ObjectId ln1Id = cs.AppendEntity(ln1);
            testTrans.AddNewlyCreatedDBObject(ln1, true);
            ObjectIdCollection objs = new ObjectIdCollection(new ObjectId[] { lnId });
            objs.Add(ln1Id);
            using (IdMapping id_map_entX = new IdMapping())
            {
              // The IdMapping receives one pair per processed object, mapping each source id to
              // the id of its clone in cs.
              db.DeepCloneObjects(objs, cs.ObjectId, id_map_entX, false);
              ObjectId ln1Idnew = id_map_entX.Lookup(lnId).Value;
              ObjectId ln2Idnew = id_map_entX.Lookup(ln1Id).Value;
              int cnt = 0;
              // cnt is incremented for every pair, cloned or not, before the IsCloned check. If
              // the first two pairs are the clones, they move by 2 and 4 units in X.
              foreach (IdPair item in id_map_entX)
              {
                ++cnt;
                if (item.IsCloned)
                {
                  DBObject o = testTrans.GetObject(item.Value, OpenMode.ForWrite, false);
                  Entity e = (Entity)o;
                  e.TransformBy(Matrix3d.Displacement(new Vector3d(cnt * 2, 0.0, 0.0)));
                  TestCore.WriteLine("Value - {0}, IsPrimary - {1}", item.Value, item.IsPrimary);
                }
              }
            }
            testTrans.Commit();
          }
        }
        TestCore.SaveAs(db, string.Format(saveName));
      }
    }

    /// <summary>
    /// Reads IsPrimary.dwg, deep-clones the two objects found by handle into the current space, and
    /// checks the IsPrimary flag of each cloned pair by its position in the mapping's iteration
    /// order.
    /// </summary>
    private void DeepCloneObjects_14832_Test()
    {
      string fileName = GetFileForRead("IsPrimary.dwg", "*.dwg");
      using (Database db = TestCore.CreateDatabase(false, true))
      {
        db.ReadDwgFile(fileName, FileShare.Read, false, "");
        using (Transaction testTrans = db.TransactionManager.StartTransaction())
        {
          ObjectIdCollection objs = new ObjectIdCollection();
          // GetObjectId with createIfNotFound false looks up existing objects only; the two
          // handles must exist in the template drawing.
          objs.Add(db.GetObjectId(false, new Handle(0x74), 0));
          objs.Add(db.GetObjectId(false, new Handle(0xb6), 0));
          using (IdMapping id_map_entX = new IdMapping())
          {
            db.DeepCloneObjects(objs, db.CurrentSpaceId, id_map_entX, false);
            int cnt = 0;
            foreach (IdPair item in id_map_entX)
            {
              ++cnt;
              if (item.IsCloned)
              {
                // origObj holds item.Value, the destination id, so the logged handle is that of
                // the clone.
                var origObj = item.Value;
                TestCore.WriteLine("Handle - {0}, Value - {1}, IsPrimary - {2}", origObj.Handle, item.Value, item.IsPrimary);
                // cnt counts all pairs, including ones that are not cloned. Only the 3rd and 9th
                // pairs in iteration order must be primary, and every other cloned pair must not
                // be.
                if (cnt is 0x3 or 0x9)
                {
                  TestCore.Assert(item.IsPrimary);
                }
                else
                {
                  TestCore.Assert(!item.IsPrimary);
                }
              }
            }
            testTrans.Commit();
          }
        }
        TestCore.SaveAs(db, string.Format("DeepCloneObjects_14832_"));
      }
    }

    /// <summary>
    /// Builds a degree-3 spline declared rational and checks that it stays rational after its NURBS
    /// data is read and written back. Writing data with an emptied weight list must fail. A second
    /// spline built from fit points gets replacement knots and must report as non-rational.
    /// </summary>
    private void SplineRational_7767()
    {
      using (Database db = TestCore.CreateDatabase(true, true))
      {
        using (Transaction testTrans3 = db.TransactionManager.StartTransaction())
        {
          BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
          try
          {
            Point3dCollection controlPoints = new Point3dCollection();
            for (int i = 0; i < 8; ++i)
            {
              // Eight points (i, i + i², i²), for example i = 2 gives (2, 6, 4).
              controlPoints.Add(new Point3d(i, i + i * i, i * i));
            }
            DoubleCollection weights = new DoubleCollection();
            for (int i = 0; i < 8; ++i)
            {
              weights.Add(1.0);
            }
            // Clamped knot vector for 8 control points of degree 3, which needs 8 + 3 + 1 = 12
            // knots: four 0.0, the interior values 0.2, 0.4, 0.6 and 0.8, then four 1.0.
            DoubleCollection knots = new DoubleCollection();
            for (int i = 0; i < 4; ++i)
            {
              knots.Add(0.0);
            }
            for (int i = 1; i <= 4; ++i)
            {
              knots.Add((double)i / 5.0);
            }
            for (int i = 0; i < 4; ++i)
            {
              knots.Add(1.0);
            }
            // The spline is declared rational even though every weight is 1.0, and the assertion
            // below expects Rational to report true regardless.
            using (Spline sp = new Spline(3, true, false, false, controlPoints, knots, weights, 1e-9, 1e-9))
            {
              btr.AppendEntity(sp);
              testTrans3.AddNewlyCreatedDBObject(sp, true);
              NurbsData nd = sp.NurbsData;
              bool rat = nd.Rational;
              TestCore.Assert(rat);
              DoubleCollection dc = nd.GetWeights();
              dc.Clear();
              for (int i2 = 0; i2 < 8; ++i2)
              {
                dc.Add(0.1);
              }
              sp.NurbsData = nd;
              NurbsData nd1 = sp.NurbsData;
              TestCore.Assert(nd1.Rational);
              dc = nd1.GetWeights();
              dc.Clear();
              // Writing NURBS data whose weight list was cleared is expected to throw a general
              // modeling failure, under either message spelling. If the setter does not throw, the
              // local exception is caught by the same handler, its message matches neither
              // spelling, and it is rethrown, failing the test.
              try
              {
                sp.NurbsData = nd1;
                throw new Exception(string.Format("Rational spline must have weights"));
              }
              catch (Exception ex1)
              {
                if (ex1.Message != string.Format("eGeneralModelingFailure") && ex1.Message != string.Format("General modeling failure"))
                {
                  throw new Exception(ex1.Message);
                }
              }
            }
            // Spline built from the same points with the fit-point constructor (order 3, tolerance
            // 1e-9); the assertion later expects it to be non-rational.
            using (Spline sp = new Spline(controlPoints, 3, 1e-9))
            {
              btr.AppendEntity(sp);
              testTrans3.AddNewlyCreatedDBObject(sp, true);
              NurbsData nd = sp.NurbsData;
              DoubleCollection dc = nd.GetKnots();
              dc.Clear();
              for (int i = 0; i < 4; ++i)
              {
                dc.Add(0.0);
              }
              // i runs 1 to 6, so the last value is 6/6 = 1.0. With the four 1.0 values that
              // follow, the vector has 14 entries ending in five 1.0 values.
              for (int i = 1; i <= 6; ++i)
              {
                dc.Add((double)i / 6.0);
              }
              for (int i = 0; i < 4; ++i)
              {
                dc.Add(1.0);
              }
              sp.NurbsData = nd;
              NurbsData nd1 = sp.NurbsData;
              TestCore.Assert(nd1.Rational == false);
            }
          }
          finally
          {
            btr.Dispose();
          }
          testTrans3.Commit();
        }
        TestCore.SaveAs(db, string.Format("SplineRational_7767_"));
      }
    }
    /// <summary>
    /// Adds regAppName to the registered-application table when it is not already there. The table
    /// is opened for read and upgraded only when a record is needed. A duplicate name leaves the
    /// table unchanged, but the nested transaction is still committed.
    /// </summary>
    private void AddRegAppTableRecord(string regAppName, Database db)
    {
      using (Teigha.DatabaseServices.Transaction testTransIns = db.TransactionManager.StartTransaction())
      {
        var regAppTbl = (RegAppTable)testTransIns.GetObject(db.RegAppTableId, OpenMode.ForRead, false);
        if (!regAppTbl.Has(regAppName))
        {
          regAppTbl.UpgradeOpen();
          RegAppTableRecord regAppTblRcd = new RegAppTableRecord();
          regAppTblRcd.Name = regAppName;
          regAppTbl.Add(regAppTblRcd);
          testTransIns.AddNewlyCreatedDBObject(regAppTblRcd, true);
        }
        testTransIns.Commit();
      }
    }

    /// <summary>
    /// Attaches extended data for "testApp" to the first of two lines, then checks that
    /// GetXDataForApplication returns it only for that line and that application name. For the
    /// second line, and for an unregistered name, it must return null.
    /// </summary>
    private void GetXDataForApplication_8066()
    {
      using (Teigha.DatabaseServices.Database testDb = TestCore.CreateDatabase(true, true))
      {
        using (Teigha.DatabaseServices.Transaction ln1 = testDb.TransactionManager.StartTransaction())
        {
          using (Teigha.DatabaseServices.BlockTableRecord cs = (BlockTableRecord)ln1.GetObject(testDb.CurrentSpaceId, OpenMode.ForWrite))
          {
            Teigha.DatabaseServices.Line ln = new Teigha.DatabaseServices.Line(new Teigha.Geometry.Point3d(1, 3, 0), new Teigha.Geometry.Point3d(10, 20, 1));
            cs.AppendEntity(ln);
            ln1.AddNewlyCreatedDBObject(ln, true);
            Teigha.DatabaseServices.Line ln2 = new Teigha.DatabaseServices.Line(new Teigha.Geometry.Point3d(10, 3, 0), new Teigha.Geometry.Point3d(22, 22, 1));
            cs.AppendEntity(ln2);
            ln1.AddNewlyCreatedDBObject(ln2, true);
            {
              string raName = "testApp";
              // The first value names the application; the four strings after it are its payload,
              // and only the first line receives this buffer.
              ResultBuffer rb = new ResultBuffer(new TypedValue((short)DxfCode.ExtendedDataRegAppName, raName),
                                                 new TypedValue((short)DxfCode.ExtendedDataAsciiString, "CAlendar"),
                                                 new TypedValue((short)DxfCode.ExtendedDataAsciiString, "Values"),
                                                 new TypedValue((short)DxfCode.ExtendedDataAsciiString, "Title"),
                                                 new TypedValue((short)DxfCode.ExtendedDataAsciiString, "Title testApp"));
              // The name is registered in a nested transaction, committed before XData is
              // assigned, because the buffer's first value refers to it.
              AddRegAppTableRecord(raName, testDb);
              // Failures while setting or reading XData are only logged, not rethrown; the
              // GetXDataForApplication assertions after these blocks sit outside any try.
              try
              {
                ln.XData = rb; // Can be an exception if AppName not present in table
                TestCore.WriteLine("ln.XData = rb done");
              }
              catch (Exception ex)
              {
                if (ex.InnerException != null)
                  TestCore.WriteToLog(ex.InnerException.Message);
                TestCore.WriteToLog(ex.Message);
              }
              try
              {
                ResultBuffer rb1 = ln.XData;
                Assert(rb1 == rb);
              }
              catch (Exception ex)
              {
                if (ex.InnerException != null)
                  TestCore.WriteToLog(ex.InnerException.Message);
                TestCore.WriteToLog(ex.Message);
              }
              ResultBuffer rbg = ln.GetXDataForApplication(raName);
              Assert(rbg == rb);
              Assert(null == ln2.GetXDataForApplication(raName));
              // Appending "1" produces a name that was never registered or attached, so both lines
              // must return null for it.
              Assert(null == ln.GetXDataForApplication(raName + "1"));
              Assert(null == ln2.GetXDataForApplication(raName + "1"));
            }
          }
          ln1.Commit();
        }
      }
    }

    #endregion
  }

}
