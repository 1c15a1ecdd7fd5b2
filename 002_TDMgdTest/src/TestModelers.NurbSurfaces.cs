/*
 * Exercises the NurbSurface database entity through four test methods and one helper in this part
 * of TestModelers. The first method builds surfaces from explicit control points, weights and
 * knots, checks their reported properties, evaluation and editing, then commits and saves the
 * drawing. The others read NURBSurface*.dwg sample drawings, look up a surface by a fixed handle
 * and edit it. Control points are addressed as (u, v) and flattened with v varying fastest, so
 * flat index = u * NumberOfControlPointsInV + v, and the index assertions rely on this. Geometry
 * work runs only when TestAux.CheckSpaModeler() passes, and part 2 and the RemoveControlPoints
 * helper abort their transactions.
 */
using System;
using System.Linq;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace TD_MgdTest
{
  //Note: some tests are "hard" because specified data files 
  //have modeler geomety which is different for modeler SPA x86 and SPA x64 modes. 
  //In general, the used geometry is geometrically different but topologically similar, 
  //and thus, tests are needed that verify the validity of the returned results.

  partial class TestModelers : TestCore
  {
    //This tests the following .NET API methods and class:
    //NurbSurface class
    //NurbSurface:: constructor
    //NurbSurface:: GetControlPointAt
    //NurbSurface:: GetParameterOfPoint
    //NurbSurface:: GetNormal
    //NurbSurface:: set/get DegreeInU
    //NurbSurface:: set/get DegreeInV
    //NurbSurface:: set/get IsClosedInU
    //NurbSurface:: set/get IsClosedInV
    //NurbSurface:: set/get IsPeriodicInU
    //NurbSurface:: set/get IsPeriodicInV
    //NurbSurface:: set/get IsRational
    //NurbSurface:: set/get NumberOfControlPointsInU
    //NurbSurface:: set/get NumberOfControlPointsInV
    //NurbSurface:: set/get NumberOfKnotsInU
    //NurbSurface:: set/get NumberOfKnotsInV
    //NurbSurface:: set/get PeriodInU
    //NurbSurface:: set/get PeriodInV
    //NurbSurface:: set/get UKnots
    //NurbSurface:: set/get VKnots
    //NurbSurface:: SetControlPointAt
    //NurbSurface:: GetWeight
    //NurbSurface:: SetWeight
    //NurbSurface:: ControlPoints
    //NurbSurface:: IsPlanar
    //NurbSurface:: IsPointOnSurface
    //NurbSurface:: Evaluate
    private void NurbSurface_class_part1_9779_Test()
    {
      // Everything is built in a fresh database; ptSt and vecN only receive the outputs of
      // IsPlanar further down.
      string filename = GetFileForRead("NURBSurface.dwg", "*.dwg");
      Point3d ptSt = new Point3d();
      Vector3d vecN = new Vector3d();

      Database db = CreateDatabase(true, true);
      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
        {
          // Without the SPA modeler the whole block is skipped, and an empty drawing is still
          // committed and saved.
          if (TestAux.CheckSpaModeler())
          {
            // These are the four corners of a 5 x 5 square at z = 7, in (u, v) order P00, P01,
            // P10, P11. With v varying fastest, ptCtrl01 is (u 0, v 1) and ptCtrl10 is (u 1, v 0).
            Point3dCollection ctrlPics = new Point3dCollection();
            Point3d ptCtrl01 = new Point3d(5, 10, 7);
            Point3d ptCtrl10 = new Point3d(10, 5, 7);
            ctrlPics.Add(new Point3d(5, 5, 7));
            ctrlPics.Add(ptCtrl01);
            ctrlPics.Add(ptCtrl10);
            ctrlPics.Add(new Point3d(10, 10, 7));
            // This is a clamped degree-1 knot vector for two control points: knots = points +
            // degree + 1 = 2 + 1 + 1 = 4, spanning parameters -1 to 1. It is used for both U and
            // V.
            KnotCollection knotsU = new KnotCollection();
            knotsU.Add(-1);
            knotsU.Add(-1);
            knotsU.Add(1);
            knotsU.Add(1);
            // All-zero weights are passed with the non-rational flag. Later asserts expect
            // IsRational false and a weight of 1.0.
            DoubleCollection weights = new DoubleCollection(new double[] { 0, 0, 0, 0 });
            // The arguments are degree in U and V, rational flag, control point counts in U and V,
            // the points, the weights, and the U and V knots.
            NurbSurface ns = new NurbSurface(1, 1, false, 2, 2, ctrlPics, weights, knotsU, knotsU);
            ms.AppendEntity(ns);
            tr.AddNewlyCreatedDBObject(ns, true);
            {
              TestBrep.BrepDump(ns);
            }
            // A second, identical surface is added, so the saved drawing holds two coincident
            // copies. The assertions below only query the first.
            NurbSurface ns2 = new NurbSurface(1, 1, false, 2, 2, ctrlPics, weights, knotsU, knotsU);
            ms.AppendEntity(ns2);
            tr.AddNewlyCreatedDBObject(ns2, true);
            {
              TestBrep.BrepDump(ns2);
            }
            Assert(2 == ns.NumberOfControlPointsInU);
            Assert(2 == ns.NumberOfControlPointsInV);
            Assert(4 == ns.NumberOfKnotsInU);
            Assert(4 == ns.NumberOfKnotsInV);
            // There is one span per direction, because a degree-1 surface with two control points
            // has points - degree = 2 - 1 = 1 span.
            Assert(1 == ns.NumberOfSpansInU);
            Assert(1 == ns.NumberOfSpansInV);
            Assert(1 == ns.DegreeInU);
            Assert(1 == ns.DegreeInV);
            Assert(false == ns.IsClosedInU);
            Assert(false == ns.IsClosedInV);
            Assert(false == ns.IsPeriodicInU);
            Assert(false == ns.IsPeriodicInV);
            // A non-periodic surface is expected to report a period of zero, checked within 1e-10
            // rather than by exact equality.
            double tmpPeriod = ns.PeriodInU;
            Assert(-1e-10 < tmpPeriod && tmpPeriod < 1e-10);
            tmpPeriod = ns.PeriodInV;
            Assert(-1e-10 < tmpPeriod && tmpPeriod < 1e-10);
            // Checks the flattened order: GetControlPointAt(0, 1) must return ctrlPics[1], and (1,
            // 0) must return ctrlPics[2].
            Assert(ptCtrl01 == ns.GetControlPointAt(0, 1));
            Assert(ptCtrl10 == ns.GetControlPointAt(1, 0));
            tmpPeriod = ns.GetWeight(0, 1);
            Assert(1.0 == tmpPeriod);
            Assert(false == ns.IsRational);
            Point3dCollection ns_ctrlPics = ns.ControlPoints;
            KnotCollection knotsURes = ns.UKnots;
            KnotCollection knotsVRes = ns.VKnots;
            // Indices 1 and 2 of the clamped vector {-1, -1, 1, 1} are read back for both U and V.
            Assert(-1 == knotsURes[1]);
            Assert(1 == knotsURes[2]);
            Assert(-1 == knotsVRes[1]);
            Assert(1 == knotsVRes[2]);
            double param1, param2;
            // A clamped degree-1 surface passes through its corner control points. P01 therefore
            // maps to u = -1 (the first U knot) and v = 1 (the last V knot), accepted within
            // 1e-10.
            ns.GetParameterOfPoint(ptCtrl01, out param1, out param2);
            Assert(param1 > -1.0000000001 && param1 < -0.9999999999);
            Assert(param2 > 0.9999999999 && param2 < 1.0000000001);
            // At (u 0, v 1) the U tangent runs from P00 to P10 along +X and the V tangent from P00
            // to P01 along +Y. Their cross product gives the expected normal +Z.
            Vector3d vecResN = ns.GetNormal(0.0, 1.0);
            Vector3d vecTestN = new Vector3d(0, 0, 1);
            Assert(vecTestN == vecResN);
            // The weight set here is expected to read back as 1.0, in line with the surface
            // reporting itself non-rational.
            ns.SetWeight(0, 1, 0.3);
            double dWeight = ns.GetWeight(0, 1);
            Assert(1.0 == dWeight, String.Format("dWeight {0}", dWeight));

            // All four points have z = 7, so the surface is expected to be planar. ptSt and vecN
            // receive a point and normal of that plane.
            bool isPlan = ns.IsPlanar(out ptSt, out vecN);
            Assert(isPlan == true);

            // (0, 0, 0) lies off the z = 7 plane, while (7, 7, 7) lies inside the 5..10 square on
            // it. The two asserts below expect exactly that.
            Point3d ptTestOnSurface = new Point3d(0, 0, 0);
            Point3d ptTestNotOnSurface = new Point3d(7, 7, 7);
            Assert(false == ns.IsPointOnSurface(ptTestOnSurface));
            Assert(true == ns.IsPointOnSurface(ptTestNotOnSurface));
            // This is a clamped cubic U vector: 4 points + 3 + 1 = 8 knots over [-1, 0].
            // knotsVRes2 is a linear V vector of 2 + 1 + 1 = 4 knots over [0, 0.474760700938323],
            // the same height used for the upper z of the control points.
            KnotCollection knotsU2 = new KnotCollection();
            knotsU2.Add(-1);
            knotsU2.Add(-1);
            knotsU2.Add(-1);
            knotsU2.Add(-1);
            knotsU2.Add(0);
            knotsU2.Add(0);
            knotsU2.Add(0);
            knotsU2.Add(0);
            KnotCollection knotsVRes2 = new KnotCollection();
            knotsVRes2.Add(0);
            knotsVRes2.Add(0);
            knotsVRes2.Add(0.474760700938323);
            knotsVRes2.Add(0.474760700938323);

            // The same collections are reused for eight points, laid out as four U rows of two V
            // entries. Each row has a point at z = 0 and one with the same x, y at the V knot
            // length, so the surface is a vertical extrusion of a cubic curve.
            ctrlPics.Clear();
            ctrlPics.Add(new Point3d(0.530520686765369, 0.476011330093085, 0.0));
            ctrlPics.Add(new Point3d(0.530520686765369, 0.476011330093085, 0.474760700938323));
            ctrlPics.Add(new Point3d(0.0214572553982002, 0.52112640053139, 0.0));
            ctrlPics.Add(new Point3d(0.0214572553982002, 0.52112640053139, 0.474760700938323));
            ctrlPics.Add(new Point3d(-0.360396844748203, 0.643483988771106, 0.0));
            ctrlPics.Add(new Point3d(-0.360396844748203, 0.643483988771106, 0.474760700938323));
            ctrlPics.Add(new Point3d(-0.838926172547822, 0.264888462032882, 0.0));
            ctrlPics.Add(new Point3d(-0.838926172547822, 0.264888462032882, 0.474760700938323));
            // Eight zero weights are added, one per control point, again paired with the
            // non-rational flag.
            weights.Clear();
            for (int i = 0; i < 8; ++i)
            {
              weights.Add(0);
            }

            // This surface has degree 3 in U with 4 points and degree 1 in V with 2 points,
            // matching the 8 and 4 knots above.
            NurbSurface nsCompare = new NurbSurface(3, 1, false, 4, 2, ctrlPics, weights, knotsU2, knotsVRes2);
            // The try/finally disposes the managed wrapper even if an assertion or a call throws.
            try
            {
              ms.AppendEntity(nsCompare);
              tr.AddNewlyCreatedDBObject(nsCompare, true);
              Point3d ptRefreenceChange = new Point3d(-0.7, 0.7, 0.6);
              // (1, 1) is flat index 1 * 2 + 1 = 3, the upper point of the second U row. It is
              // replaced and then read back.
              nsCompare.SetControlPointAt(1, 1, ptRefreenceChange);
              Assert(ptRefreenceChange == nsCompare.GetControlPointAt(1, 1));
              // The edited surface is shifted 20 units along X, away from nsCreated, which is
              // built below from the same input data.
              nsCompare.TransformBy(Matrix3d.Displacement(new Vector3d(20, 0, 0)));
            }
            finally
            {
              nsCompare.Dispose();
            }

            // A default-constructed surface is appended first and filled afterwards through Set,
            // using the same arguments as nsCompare, on an entity already in the database.
            NurbSurface nsCreated = new NurbSurface();
            try
            {
              ms.AppendEntity(nsCreated);
              tr.AddNewlyCreatedDBObject(nsCreated, true);
              nsCreated.Set(3, 1, false, 4, 2, ctrlPics, weights, knotsU2, knotsVRes2);
              // From here to the end of the block, evaluation results are written to the log only;
              // no values are asserted.
              Point3d ptEvalRes = nsCreated.Evaluate(0.0, 0.4);
              WriteLine("Evaluate(0, 0.4) - {0}", ptEvalRes.ToString());
              Point3d ptEval2;
              Vector3d vecUDeriv1;
              Vector3d vecVDeriv1;
              // This overload returns the point together with the first partial derivatives in U
              // and V.
              nsCreated.Evaluate(0.0, 0.4, out ptEval2, out vecUDeriv1, out vecVDeriv1);
              WriteLine("Evaluate(0, 0.4, ref ptEval2, ref vecUDeriv1, ref vecVDeriv1) - {0}", ptEval2.ToString());
              WriteLine("vecUDeriv1 = {0}", vecUDeriv1.ToString());
              WriteLine("vecVDeriv1 = {0}", vecVDeriv1.ToString());

              Point3d ptEval3;
              Vector3d vecUDeriv2;
              Vector3d vecVDeriv2;
              Vector3d vecUUDeriv2;
              Vector3d vecUVDeriv2;
              Vector3d vecVVDeriv2;
              // This overload adds the second partials UU, UV and VV to the first-order results.
              nsCreated.Evaluate(0.0, 0.4, out ptEval3, out vecUDeriv2, out vecVDeriv2, out vecUUDeriv2, out vecUVDeriv2, out vecVVDeriv2);
              WriteLine("Evaluate(0, 0.4, ref ptEval3, ref vecUDeriv2, ref vecVDeriv2, ref vecUUDeriv2, ref vecUVDeriv2, ref vecVVDeriv2) - {0}", ptEval3.ToString());
              WriteLine("vecUDeriv2 = {0}", vecUDeriv2.ToString());
              WriteLine("vecVDeriv2 = {0}", vecVDeriv2.ToString());
              WriteLine("vecUUDeriv2 = {0}", vecUUDeriv2.ToString());
              WriteLine("vecUVDeriv2 = {0}", vecUVDeriv2.ToString());
              WriteLine("vecVVDeriv2 = {0}", vecVVDeriv2.ToString());

              Point3d ptEval4;
              // The collection starts with capacity 5. Evaluate with derivative order 1 fills it,
              // and whatever it returns is logged.
              Vector3dCollection derivs = new Vector3dCollection(5);
              nsCreated.Evaluate(0, 0.4, 1, out ptEval4, ref derivs);
              WriteLine("Evaluate(0, 0.4, 1, ref ptEval4, ref derivatives) - {0}", ptEval4.ToString());
              foreach (Vector3d derivative in derivs)
              {
                WriteLine("Vector3d derivative = {0}", derivative.ToString());
              }
            }
            finally
            {
              nsCreated.Dispose();
            }
          }
        }
        // Commit persists the appended surfaces so that SaveAs writes them to the output drawing.
        tr.Commit();
      }
      SaveAs(db, "NurbSurface_class_9779_");
      db.Dispose();
    }

    //This tests the following NurbSurface.NET API methods:
    //InsertControlPointsAtU;
    //InsertControlPointsAtV;
    //InsertKnotAtU;
    //InsertKnotAtV;
    //GetIsolineAtU;
    //GetIsolineAtV;
    private void NurbSurface_class_part2_9779_Test()
    {
      // Works on the surface with handle 0x2C2 in NURBSurface.dwg. Everything runs in one
      // transaction that is aborted at the end.
      string filename = GetFileForRead("NURBSurface.dwg", "*.dwg");
      using (Database db = CreateDatabase(false, false))
      {
        db.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, false, "");
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          ObjectId objId;
          // If the handle isn't found, or the object isn't a NurbSurface, the test does nothing.
          if (db.TryGetObjectId(new Handle(0x2C2), out objId))
          {
            using (DBObject dbObj = tr.GetObject(objId, OpenMode.ForWrite))
            {
              if (dbObj is NurbSurface)
              {
                NurbSurface ns = (NurbSurface)dbObj;
                int nCntrlU = ns.NumberOfControlPointsInU;
                int nCntrlV = ns.NumberOfControlPointsInV;
                // The sample surface is expected to be bicubic with 4 x 4 control points, giving 4
                // + 3 + 1 = 8 knots each way. It is also expected to be non-rational, non-closed
                // and non-periodic.
                Assert(4 == nCntrlU);
                Assert(4 == nCntrlV);
                Assert(3 == ns.DegreeInU);
                Assert(3 == ns.DegreeInV);
                Assert(8 == ns.NumberOfKnotsInU);
                Assert(8 == ns.NumberOfKnotsInV);
                Assert(false == ns.IsClosedInU);
                Assert(false == ns.IsClosedInV);
                Assert(false == ns.IsPeriodicInU);
                Assert(false == ns.IsPeriodicInV);
                Assert(false == ns.IsRational);
                Assert(0 == ns.PeriodInU);
                Assert(0 == ns.PeriodInV);

                // Y and Z are truncated to int, so only their whole parts are compared.
                Point3d ptRefer = ns.GetControlPointAt(1, 1);
                Assert(29 == (int)ptRefer.Y);
                Assert(4 == (int)ptRefer.Z);
                ns.GetWeight(1, 1);
                Point3dCollection ctrlPicsRes = ns.ControlPoints;
                // On a 4 x 4 grid the flat index of (1, 1) is 1 * 4 + 1 = 5, so ControlPoints[5]
                // must equal GetControlPointAt(1, 1).
                Point3d ptRes = ctrlPicsRes[5];
                Assert(ptRes == ptRefer);
                KnotCollection knotsRes = ns.UKnots;
                // Knot 5 of the U vector is expected to be 1.0.
                double value = knotsRes[5];
                Assert(1.0 == value);
                _ = ns.VKnots;
                double value2 = knotsRes[5];
                Assert(1.0 == value2);
                // One weight is collected per U row, read at V index 1, because
                // InsertControlPointsAtV adds one new point in each of the nCntrlU rows.
                DoubleCollection weights = new DoubleCollection();
                for (int i = 0; i < nCntrlU; ++i)
                {
                  weights.Add(ns.GetWeight(i, 1));
                }

                PrintNurbSurface(ns, true);
                {
                  if (TestAux.CheckSpaModeler())
                  {
                    // Four new points, one per U row, all at y = 30 and z = 6.
                    Point3dCollection newCtrlPics = new Point3dCollection(new Point3d[] { new Point3d(1.9232, 30, 6), new Point3d(-1.346, 30, 6),
                                                                                          new Point3d(-4.615, 30, 6), new Point3d(-7.885, 30, 6) });
                    // Inserting at V parameter 0.5 raises the V count from 4 to 5. The new column
                    // lands at V index 2, so on the 4 x 5 grid its points sit at flat indices
                    // 0*5+2 = 2, 7, 12 and 17; the last one isn't checked.
                    ns.InsertControlPointsAtV(0.5, newCtrlPics, weights);
                    WriteLine("    after InsertControlPointsAtV");
                    PrintNurbSurface(ns, false);
                    Assert(4 == ns.NumberOfControlPointsInU);
                    Assert(5 == ns.NumberOfControlPointsInV);
                    Point3dCollection ctrlRes = ns.ControlPoints;
                    
                    Assert(ctrlRes[2] == newCtrlPics[0]);
                    Assert(ctrlRes[7] == newCtrlPics[1]);
                    Assert(ctrlRes[12] == newCtrlPics[2]);
                    
                    newCtrlPics = new Point3dCollection(new Point3d[] { new Point3d(1.9232, 30, 5), new Point3d(-1.346, 30, 5),
                                                                        new Point3d(-4.615, 30, 5), new Point3d(-7.885, 30, 5) });
                    // A second column at V = 0.4 brings V to 6 points. weightsV then gathers one
                    // weight per V index along U row 1, to feed the U insertion.
                    ns.InsertControlPointsAtV(0.4, newCtrlPics, weights);
                    DoubleCollection weightsV = new DoubleCollection();
                    for (int j = 0; j < ns.NumberOfControlPointsInV; ++j)
                    {
                      weightsV.Add(ns.GetWeight(1, j));
                    }

                    // Six new points, one per V column of the 4 x 6 grid, form a new U row.
                    Point3dCollection newCtrlPics2 = new Point3dCollection(new Point3d[] { new Point3d(-4.257064282216444, 27.638924874247362, 0),
                                                                                           new Point3d(-2.669620948979188, 29.79494305702293, 4.348125174365635),
                                                                                           new Point3d(-2.9809, 30, 5),
                                                                                           new Point3d(-2.9809, 30, 6),
                                                                                           new Point3d(-3.292533586753182, 30.240315349026808, 8.15280549108921),
                                                                                           new Point3d(-6.125802195538426, 28.97504175025899, 11.414040950170719) });
                    // Inserting at U = 0.5 gives a 5 x 6 grid. The new row is U index 2, which
                    // occupies flat indices 2 * 6 = 12 to 17; the first four are checked.
                    ns.InsertControlPointsAtU(0.5, newCtrlPics2, weightsV);
                    Point3dCollection ctrlRes2 = ns.ControlPoints;
                    Assert(newCtrlPics2[0] == ctrlRes2[12]);
                    Assert(newCtrlPics2[1] == ctrlRes2[13]);
                    Assert(newCtrlPics2[2] == ctrlRes2[14]);
                    Assert(newCtrlPics2[3] == ctrlRes2[15]);
                    Assert(5 == ns.NumberOfControlPointsInU);
                    Assert(6 == ns.NumberOfControlPointsInV);
                  }
                }
              }
            }

            // The same handle is reopened in the same transaction, so this block sees the surface
            // as already edited above. The abort below discards these changes too.
            if (TestAux.CheckSpaModeler())
            {
              if (db.TryGetObjectId(new Handle(0x2C2), out objId))
              {
                using (DBObject dbCheckObj = tr.GetObject(objId, OpenMode.ForWrite))
                {
                  if (dbCheckObj is NurbSurface)
                  {
                    NurbSurface nsData = (NurbSurface)dbCheckObj;
                    // Isolines are taken at parameter 1 in each direction, and the first curve of
                    // each is cast to Spline. The U isoline is expected to be non-planar and the V
                    // isoline planar.
                    Curve[] isoURes = nsData.GetIsolineAtU(1);
                    Curve[] isoVRes = nsData.GetIsolineAtV(1);
                    Spline sUIso = (Spline)isoURes[0];
                    _ = sUIso.NumControlPoints;
                    Assert(false == sUIso.IsPlanar);
                    Spline sVIso = (Spline)isoVRes[0];
                    Assert(true == sVIso.IsPlanar);
                    int dKnotNumberInU = nsData.NumberOfKnotsInU;
                    int nKnotNumberInV = nsData.NumberOfKnotsInV;
                    // The first insertion at 0.3 must add exactly one knot. Three more insertions
                    // at the same value are expected to leave the count at original + 1, and the
                    // insertion at 0.0 is not asserted.
                    nsData.InsertKnotAtU(0.3);
                    Assert(nsData.NumberOfKnotsInU == dKnotNumberInU + 1);
                    nsData.InsertKnotAtU(0.3);
                    nsData.InsertKnotAtU(0.3);
                    nsData.InsertKnotAtU(0.3);
                    Assert(nsData.NumberOfKnotsInU == dKnotNumberInU + 1);
                    nsData.InsertKnotAtU(0.0);
                    // V repeats the U pattern: one knot added at 0.3, no further growth on
                    // repeats, and an unchecked insertion at 0.0.
                    nsData.InsertKnotAtV(0.3);
                    Assert(nsData.NumberOfKnotsInV == nKnotNumberInV + 1);
                    nsData.InsertKnotAtV(0.3);
                    nsData.InsertKnotAtV(0.3);
                    nsData.InsertKnotAtV(0.3);
                    Assert(nsData.NumberOfKnotsInV == nKnotNumberInV + 1);
                    nsData.InsertKnotAtV(0.0);
                  }
                }
              }
            }
          }

          // Abort discards every edit made on either pass, so nothing reaches the source drawing.
          tr.Abort();
        }
      }
    }

    //Tests the NurbSurface.NET API Explode method
    private void NurbSurface_Explode_9779_Test()
    {
      // Explodes surface 0x2C2 from NURBSurface.dwg, adds each resulting Spline to the current
      // space with a planarity check, then commits and saves under a new name.
      string filename = GetFileForRead("NURBSurface.dwg", "*.dwg");
      ObjectId objId;
      using (Database db = CreateDatabase(false, false))
      {
        db.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, false, "");
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            if (db.TryGetObjectId(new Handle(0x2C2), out objId))
            {
              using (DBObject dbObj = tr.GetObject(objId, OpenMode.ForWrite))
              {
                if (dbObj is NurbSurface)
                {
                  NurbSurface surTmp = (NurbSurface)dbObj;

                  DBObjectCollection objC = new DBObjectCollection();
                  // Explode fills objC with new objects that are not yet in the database. Only
                  // Spline results are appended; objects of other types are left out of the
                  // drawing.
                  surTmp.Explode(objC);
                  foreach (DBObject dbEx in objC)
                  {
                    if (dbEx is Spline)
                    {
                      Spline sData = (Spline)dbEx;
                      Assert(true == sData.IsPlanar);
                      ms.AppendEntity(sData);
                      tr.AddNewlyCreatedDBObject(sData, true);
                    }
                  }
                }
              }
            }
          }
          tr.Commit();
        }
        SaveAs(db, "NurbSurface_explode_9779_");
      }
    }

    //Tests the NurbSurface.NET API RemoveControlPoints method on different data files
    private void NurbSurface_RemoveControlPoints_9779_Test()
    {
      // Each helper call reloads the drawing, so every removal starts from the unedited surface.
      // For 0x2E1 the U vector is checked at indices 2..10, and the expected values are multiples
      // of 1/7 (0.14285714 = 1/7, 0.28571428 = 2/7, and so on).
      string filename = GetFileForRead("NURBSurface2.dwg", "*.dwg");
      Handle hdl = new Handle(0x2E1);
      IntegerCollection indArr = new IntegerCollection(new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 });
      DoubleCollection indTestArr = new DoubleCollection(new double[] { 0, 0, 0.28571428, 0.42857142, 0.57142857, 0.71428571, 0.85714285, 1, 1 });
      if (TestAux.CheckSpaModeler())
      {
        // Removing U point 0, 1 or 2 is expected to give the same vector with 1/7 missing: 0, 0,
        // 2/7, 3/7, 4/7, 5/7, 6/7, 1, 1.
        RemoveControlPoints(filename, hdl, 0, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 1, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 2, false, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.14285714, 0.28571428, 0.57142857, 0.71428571, 0.85714285, 1, 1 });
        // Removing point 3 drops 3/7 instead, and points 4 and 5 drop 4/7 and 5/7. Points 6 to 9
        // all expect 6/7 to be gone.
        RemoveControlPoints(filename, hdl, 3, false, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.14285714, 0.28571428, 0.42857142, 0.71428571, 0.85714285, 1, 1 });
        RemoveControlPoints(filename, hdl, 4, false, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.14285714, 0.28571428, 0.42857142, 0.57142857, 0.85714285, 1, 1 });
        RemoveControlPoints(filename, hdl, 5, false, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.14285714, 0.28571428, 0.42857142, 0.57142857, 0.71428571, 1, 1 });
        RemoveControlPoints(filename, hdl, 6, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 7, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 8, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 9, false, indArr, indTestArr);

        // In V the result is checked at indices 2..9 against multiples of 1/6. Removing points
        // 0..2 drops 1/6, point 3 drops 1/2, point 4 drops 2/3, and points 5..8 drop 5/6.
        indArr = new IntegerCollection(new int[] { 2, 3, 4, 5, 6, 7, 8, 9 });
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.33333333, 0.5, 0.66666666, 0.83333333, 1, 1 });
        RemoveControlPoints(filename, hdl, 0, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 1, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 2, true, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.16666666, 0.33333333, 0.66666666, 0.83333333, 1, 1 });
        RemoveControlPoints(filename, hdl, 3, true, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.16666666, 0.33333333, 0.5, 0.83333333, 1, 1 });
        RemoveControlPoints(filename, hdl, 4, true, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0, 0.16666666, 0.33333333, 0.5, 0.66666666, 1, 1 });
        RemoveControlPoints(filename, hdl, 5, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 6, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 7, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 8, true, indArr, indTestArr);

        // For surface 0x2C2 in the same file, knots 3..6 are expected to be 0, 0, 1, 1 after
        // removing any of points 0..2 in either direction.
        hdl = new Handle(0x2C2);
        indArr = new IntegerCollection(new int[] { 3, 4, 5, 6 });
        indTestArr = new DoubleCollection(new double[] { 0, 0, 1, 1 });
        RemoveControlPoints(filename, hdl, 0, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 1, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 2, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 0, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 1, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 2, true, indArr, indTestArr);

        WriteLine("      NURBSurface3.dwg");
        // For the same handle in NURBSurface3.dwg, removing points 0..2 leaves 2/3 at knot index
        // 4. Removing point 3 or 4 leaves 1/3 there.
        filename = GetFileForRead("NURBSurface3.dwg", "*.dwg");
        indTestArr = new DoubleCollection(new double[] { 0, 0.66666666, 1, 1 });
        RemoveControlPoints(filename, hdl, 0, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 1, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 2, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 0, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 1, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 2, true, indArr, indTestArr);
        indTestArr = new DoubleCollection(new double[] { 0, 0.33333333, 1, 1 });
        RemoveControlPoints(filename, hdl, 3, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 4, false, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 3, true, indArr, indTestArr);
        RemoveControlPoints(filename, hdl, 4, true, indArr, indTestArr);
      }
    }

    //This is a helper function. It Tests the RemoveControlPoints NurbSurface.NET API method
    private void RemoveControlPoints(string fileForRead, Handle hdl, int iNumberCtrlPoint, bool bIsV, IntegerCollection indArr, DoubleCollection indTestArr)
    {
      // Loads fileForRead into a new database and opens the object at hdl for write. It removes
      // control point iNumberCtrlPoint in V when bIsV is true, otherwise in U. The knots at the
      // indices in indArr are then compared in order with indTestArr. Nothing happens if the
      // handle is missing or the object isn't a NurbSurface.
      ObjectId objId;
      using (Database db = CreateDatabase(false, false))
      {
        db.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
        if (db.TryGetObjectId(hdl, out objId))
        {
          using (Transaction tr = db.TransactionManager.StartTransaction())
          {
            using (DBObject dbObj = tr.GetObject(objId, OpenMode.ForWrite))
            {
              if (dbObj is NurbSurface)
              {
                NurbSurface surTmp = (NurbSurface)dbObj;
                KnotCollection indArrRes;
                // The surface is printed before and after removal for the log, and the knot vector
                // of the edited direction is kept for checking.
                if (bIsV == true)
                {
                  {
                    WriteLine("    before RemoveControlPointsAtV");
                    PrintNurbSurface(surTmp, false);
                    surTmp.RemoveControlPointsAtV(iNumberCtrlPoint);
                    WriteLine("    after RemoveControlPointsAtV");
                    PrintNurbSurface(surTmp, false);
                    indArrRes = surTmp.VKnots;
                  }
                }
                else
                {
                  {
                    WriteLine("    before RemoveControlPointsAtU");
                    PrintNurbSurface(surTmp, false);
                    surTmp.RemoveControlPointsAtU(iNumberCtrlPoint);
                    WriteLine("    after RemoveControlPointsAtU");
                    PrintNurbSurface(surTmp, false);
                    indArrRes = surTmp.UKnots;
                  }
                }
                // indArr and indTestArr must pair up one to one.
                Assert(indArr.Count == indTestArr.Count);
                int index = 0;
                foreach (int i in indArr)
                {
                  // Each knot must lie within 1e-8 of its expected value. index advances inside
                  // the right-hand comparison, which && evaluates only when the left one holds.
                  Assert(indArrRes[i] - 0.00000001 < indTestArr[index] && indTestArr[index++] < indArrRes[i] + 0.00000001);
                }
              }
            }

            // Abort leaves the loaded drawing unchanged, and the database is disposed with the
            // using block.
            tr.Abort();
          }
        }
      }
    }
  }
}
