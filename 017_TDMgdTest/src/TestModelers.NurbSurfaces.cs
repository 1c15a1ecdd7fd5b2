/*
 * Exercises the NurbSurface entity through a database. Part 1 builds a bilinear surface and a
 * cubic-by-linear surface from explicit control points and knots, checks their queries, edits and
 * evaluation, and saves the drawing. Part 2 and the explode test reopen a sample drawing and look
 * up a surface by handle, checking its properties, control-point and knot insertion, isolines and
 * exploded splines. RemoveControlPoints reloads the drawing on every call, so each removal starts
 * from the stored surface; the removal test drives it with expected knot values. Control points
 * read back in U-major order, index u * (V count) + v.
 */
#region Namespaces

#region Manage

using System;

#endregion

#region Db Services

using Teigha.DatabaseServices;

#endregion

#region Geometry

using Teigha.Geometry;

#endregion

#endregion

namespace TD_MgdTest
{
  // NO LocalizedDescriptionAttribute for this class
  partial class TestModelers : TestCore
  {
    /// <summary>
    /// Builds surfaces in a new database and saves it, even when the modeler check fails and
    /// nothing is added. Test 1 uses a flat 2x2 bilinear patch whose expected answers can be worked
    /// by hand. Test 2 reuses the same collections for a cubic-in-U, linear-in-V surface, edits it
    /// and logs its evaluations.
    /// </summary>
    private void NurbSurface_class_part1_9779_Test()
    {
      #region test 1

      // Shared output holders: IsPlanar fills them by ref, and ptEval is later overwritten by
      // Evaluate.
      Point3d     ptEval = new Point3d();
      Vector3d    vecNormal = new Vector3d();
      String      fileForRead = this.GetFileForRead("NURBSurface.dwg", "*.dwg");
      // Disposed by hand at the end rather than by a using block, after SaveAs has written it.
      Database    db = this.CreateDatabase(true, true);

      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord btr = tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
        {
          // Every surface in this method is created only when this check is true.
          if (TestAux.CheckSpaModeler())
          {
            // The four corners of a square in the plane z = 7, x and y in [5, 10]. In U-major
            // order they are (u0,v0), (u0,v1), (u1,v0), (u1,v1), which the GetControlPointAt
            // asserts below rely on.
            Point3dCollection pntCntrPntsCol = new Point3dCollection();
            pntCntrPntsCol.Add(new Point3d(5.0, 5.0, 7.0));
            pntCntrPntsCol.Add(new Point3d(5.0, 10.0, 7.0));
            pntCntrPntsCol.Add(new Point3d(10.0, 5.0, 7.0));
            pntCntrPntsCol.Add(new Point3d(10.0, 10.0, 7.0));

            // Clamped knots for degree 1 with 2 control points: 2 + 1 + 1 = 4 knots, so the
            // parameter range is [-1, 1]. The same collection serves as both U and V knots.
            KnotCollection  knotColl = new KnotCollection();
            knotColl.Add(-1.0);                                // for U or V
            knotColl.Add(-1.0);                                // for U or V
            knotColl.Add(1.0);                                 // for U or V
            knotColl.Add(1.0);                                 // for U or V

            // new Double[4] gives four zero weights. The surface is built with is_rat false, and
            // the test then expects GetWeight to read back 1.0 rather than these zeros.
            DoubleCollection  weightCollNone = new DoubleCollection(new Double[4]);

            NurbSurface nurbsSurface   = new NurbSurface(
                             1,                                // UDegree
                             1,                                // VDegree
                             false,                            // is_rat
                             2,                                // uNumOfControlPoints
                             2,                                // vNumOfControlPoints
                             pntCntrPntsCol,                   // ctrl_points
                             weightCollNone,                   // weights
                             knotColl,                         // uKnots
                             knotColl);                        // vKnots
            // Adding the entity to the block and registering it with the transaction are both
            // needed for it to be committed and saved. BrepDump runs only after the entity is in
            // the database.
            btr.AppendEntity(nurbsSurface);
            tr.AddNewlyCreatedDBObject(nurbsSurface, true);
            TestBrep.BrepDump(nurbsSurface);

            // A second surface built from the same collections, so the drawing gets two identical
            // patches. Only the first is queried below.
            NurbSurface nurbsSurface2  = new NurbSurface(
                             1,                                // UDegree
                             1,                                // VDegree
                             false,                            // is_rat
                             2,                                // uNumOfControlPoints
                             2,                                // vNumOfControlPoints
                             pntCntrPntsCol,                   // ctrl_points
                             weightCollNone,                   // weights
                             knotColl,                         // uKnots
                             knotColl);                        // vKnots
            btr.AppendEntity(nurbsSurface2);
            tr.AddNewlyCreatedDBObject(nurbsSurface2, true);
            TestBrep.BrepDump(nurbsSurface2);

            // Worked counts: 2 control points, degree 1, 4 knots, and 4 - 2*(1+1) + 1 = 1 span in
            // each direction.
            Assert(2 == nurbsSurface.NumberOfControlPointsInU);
            Assert(2 == nurbsSurface.NumberOfControlPointsInV);
            Assert(4 == nurbsSurface.NumberOfKnotsInU);
            Assert(4 == nurbsSurface.NumberOfKnotsInV);
            Assert(1 == nurbsSurface.NumberOfSpansInU);
            Assert(1 == nurbsSurface.NumberOfSpansInV);
            Assert(1 == nurbsSurface.DegreeInU);
            Assert(1 == nurbsSurface.DegreeInV);
            Assert(false == nurbsSurface.IsClosedInU);
            Assert(false == nurbsSurface.IsClosedInV);
            Assert(false == nurbsSurface.IsPeriodicInU);
            Assert(false == nurbsSurface.IsPeriodicInV);

            // A surface that is not periodic is expected to report a period of zero, checked
            // within 1e-10.
            Double  dPeriod = nurbsSurface.PeriodInU;
            Assert(dPeriod > -1.0E-10 && dPeriod < 1.0E-10);
            dPeriod = nurbsSurface.PeriodInV;
            Assert(dPeriod > -1.0E-10 && dPeriod < 1.0E-10);

            // In U-major order with 2 points per row, (0,1) is index 1 = (5,10,7) and (1,0) is
            // index 2 = (10,5,7).
            Assert((new Point3d(5.0, 10.0, 7.0)) == nurbsSurface.GetControlPointAt(0, 1));
            Assert((new Point3d(10.0, 5.0, 7.0)) == nurbsSurface.GetControlPointAt(1, 0));

            dPeriod = nurbsSurface.GetWeight(0, 1);
            Assert(1.0 == dPeriod);

            Assert(false == nurbsSurface.IsRational);
            Point3dCollection    pntCntrPntsCollection = nurbsSurface.ControlPoints;
            KnotCollection  knotUColl = nurbsSurface.UKnots;
            KnotCollection  knotVColl = nurbsSurface.VKnots;

            // Index 1 is the last clamped start knot (-1) and index 2 is the first end knot (1) of
            // {-1,-1,1,1}.
            Assert(-1.0 == knotUColl[1]);
            Assert(1.0 == knotUColl[2]);
            Assert(-1.0 == knotVColl[1]);
            Assert(1.0 == knotVColl[2]);

            Double  dUParam, dVParam;
            // (5,10,7) is control point (0,1). A bilinear patch passes through its corners, so the
            // point maps to the start of U (-1) and the end of V (1), checked within 1e-10.
            nurbsSurface.GetParameterOfPoint(new Point3d(5.0, 10.0, 7.0), out dUParam, out dVParam);
            Assert(dUParam > -1.0000000001 && dUParam < -0.9999999999);
            Assert(dVParam > 0.9999999999 && dVParam < 1.0000000001);

            // All corners share z = 7, so the normal is along Z. The test expects +Z at (u=0,
            // v=1), the middle of U and the end of V.
            Vector3d  vecSurfNormal = nurbsSurface.GetNormal(0.0, 1.0);
            Vector3d  assert_vecNormal = new Vector3d(0.0, 0.0, 1.0);
            Assert(assert_vecNormal == vecSurfNormal);

            // On this non-rational surface the test expects the weight to stay 1 after SetWeight
            // asks for 0.3.
            nurbsSurface.SetWeight(0, 1, 0.3);
            Double  dWeight = nurbsSurface.GetWeight(0, 1);
            Assert(1 == dWeight, string.Format("dWeight {0}", dWeight));

            // ptEval and vecNormal are passed by ref and filled by the call.
            bool bIsPlanar = nurbsSurface.IsPlanar(ref ptEval, ref vecNormal);
            Assert(bIsPlanar);

            // (0,0,0) lies off the plane and outside the square. (7,7,7) is on z = 7 with x and y
            // inside [5, 10], so only the second is expected to be on the surface.
            Point3d ptClosedOutSurf = new Point3d(0.0, 0.0, 0.0);
            Point3d ptOpenOutSurf = new Point3d(7.0, 7.0, 7.0);
            Assert(false == nurbsSurface.IsPointOnSurface(ptClosedOutSurf));
            Assert(true == nurbsSurface.IsPointOnSurface(ptOpenOutSurf));

            #endregion

            #region test 2

            // Clamped knots for degree 3 with 4 control points: 4 + 3 + 1 = 8 knots, giving U
            // range [-1, 0].
            knotColl = new KnotCollection();
            knotColl.Add(-1.0);
            knotColl.Add(-1.0);
            knotColl.Add(-1.0);
            knotColl.Add(-1.0);
            knotColl.Add(0);
            knotColl.Add(0);
            knotColl.Add(0);
            knotColl.Add(0);

            // Clamped knots for degree 1 with 2 control points, giving V range [0,
            // 0.47476070093832279]. That value is also the upper z of the control points.
            KnotCollection  knotColl1 = new KnotCollection();
            knotColl1.Add(0);
            knotColl1.Add(0);
            knotColl1.Add(0.47476070093832279);
            knotColl1.Add(0.47476070093832279);

            // Reuses the collection for 4 U rows of 2 points. Each pair differs only in z (0 and
            // 0.4747...), so the V direction runs along Z.
            pntCntrPntsCol.Clear();
            pntCntrPntsCol.Add(new Point3d(0.53052068676536874, 0.47601133009308503, 0));
            pntCntrPntsCol.Add(new Point3d(0.53052068676536874, 0.47601133009308503, 0.47476070093832279));
            pntCntrPntsCol.Add(new Point3d(0.021457255398200218, 0.52112640053138998, 0.0));
            pntCntrPntsCol.Add(new Point3d(0.021457255398200218, 0.52112640053138998, 0.47476070093832279));
            pntCntrPntsCol.Add(new Point3d(-0.36039684474820315, 0.64348398877110601, 0.0));
            pntCntrPntsCol.Add(new Point3d(-0.36039684474820315, 0.64348398877110601, 0.47476070093832279));
            pntCntrPntsCol.Add(new Point3d(-0.83892617254782183, 0.26488846203288212, 0.0));
            pntCntrPntsCol.Add(new Point3d(-0.83892617254782183, 0.26488846203288212, 0.47476070093832279));

            // Eight zero weights, one per control point (4 x 2), again with is_rat false.
            weightCollNone.Clear();
            for (int ii = 0; ii < 8; ii++)
              weightCollNone.Add(0);

            NurbSurface nurbsSurface1 = new NurbSurface(
                            3,                                // UDegree
                            1,                                // VDegree
                            false,                            // is_rat
                            4,                                // uNumOfControlPoints
                            2,                                // vNumOfControlPoints
                            pntCntrPntsCol,                   // ctrl_points
                            weightCollNone,                   // weights
                            knotColl,                         // uKnots
                            knotColl1);                       // vKnots

            // The entity is disposed in the finally block whether or not the edits succeed.
            try
            {
              btr.AppendEntity(nurbsSurface1);
              tr.AddNewlyCreatedDBObject(nurbsSurface1, true);
              Point3d p = new Point3d(-0.7, 0.7, 0.6);
              // Control point (1,1) is index 1*2 + 1 = 3 in U-major order. Reading it back must
              // return exactly the point that was set.
              nurbsSurface1.SetControlPointAt(1, 1, p);
              Assert(p == nurbsSurface1.GetControlPointAt(1, 1));
              // Moves the whole surface 20 units along X.
              nurbsSurface1.TransformBy(Matrix3d.Displacement(new Vector3d(20.0, 0.0, 0.0)));
            }

            finally
            {
              if (nurbsSurface1 != null)
                nurbsSurface1.Dispose();
            }

            // Built empty and then filled by Set with the same arguments the constructor took
            // above. This is done after the entity is added to the transaction.
            NurbSurface nurbsSurface3 = new NurbSurface();

            try
            {
              btr.AppendEntity(nurbsSurface3);
              tr.AddNewlyCreatedDBObject(nurbsSurface3, true);
              nurbsSurface3.Set(3, 1, false, 4, 2, pntCntrPntsCol, weightCollNone, knotColl, knotColl1);

              // u = 0 is the end of the U range [-1, 0], and v = 0.4 lies inside the V range [0,
              // 0.4747...].
              ptEval = nurbsSurface3.Evaluate(0, 0.4);
              WriteLine("Evaluate(0, 0.4) - {0}", ptEval.ToString());

              Point3d     ptEval2 = new Point3d();
              Vector3d    vecUDeriv1 = new Vector3d();
              Vector3d    vecVDeriv1 = new Vector3d();
              // This overload fills the point and the first partial derivatives in U and V through
              // its ref arguments.
              nurbsSurface3.Evaluate(0, 0.4, ref ptEval2, ref vecUDeriv1, ref vecVDeriv1);
              WriteLine("Evaluate(0, 0.4, ref ptEval2, ref vecUDeriv1, ref vecVDeriv1) - {0}", ptEval2.ToString());
              WriteLine("vecUDeriv1 = {0}", vecUDeriv1.ToString());
              WriteLine("vecVDeriv1 = {0}", vecVDeriv1.ToString());

              Point3d     ptEval3 = new Point3d();
              Vector3d    vecUDeriv2 = new Vector3d();
              Vector3d    vecVDeriv2 = new Vector3d();
              Vector3d    vecUUDeriv2 = new Vector3d();
              Vector3d    vecUVDeriv2 = new Vector3d();
              Vector3d    vecVVDeriv2 = new Vector3d();
              // This overload also fills the second partials UU, UV and VV.
              nurbsSurface3.Evaluate(0, 0.4, ref ptEval3, ref vecUDeriv2, ref vecVDeriv2, ref vecUUDeriv2, ref vecUVDeriv2, ref vecVVDeriv2);
              WriteLine("Evaluate(0, 0.4, ref ptEval3, ref vecUDeriv2, ref vecVDeriv2, ref vecUUDeriv2, ref vecUVDeriv2, ref vecVVDeriv2) - {0}", ptEval3.ToString());
              WriteLine("vecUDeriv2 = {0}", vecUDeriv2.ToString());
              WriteLine("vecVDeriv2 = {0}", vecVDeriv2.ToString());
              WriteLine("vecUUDeriv2 = {0}", vecUUDeriv2.ToString());
              WriteLine("vecUVDeriv2 = {0}", vecUVDeriv2.ToString());
              WriteLine("vecVVDeriv2 = {0}", vecVVDeriv2.ToString());

              Point3d     ptEval4 = new Point3d();
              Vector3dCollection    derivCol = new Vector3dCollection(5);
              // The order argument 1 asks for derivatives up to first order, returned in derivCol.
              // Each vector returned is logged.
              nurbsSurface3.Evaluate(0, 0.4, 1, ref ptEval4, ref derivCol);
              WriteLine("Evaluate(0, 0.4, 1, ref ptEval4, ref derivatives) - {0}", ptEval4.ToString());
              foreach (Vector3d v in derivCol)
                WriteLine("Vector3d derivative = {0}", v.ToString());
            }
            finally
            {
              if (nurbsSurface3 != null)
                nurbsSurface3.Dispose();
            }
          }
        }
        // Commits whatever was added. When the modeler check fails, it commits an unchanged
        // database.
        tr.Commit();
      }
      this.SaveAs(db, "NurbSurface_class_9779_");
      db.Dispose();
      #endregion
      return;
    }

    /// <summary>
    /// Works on the surface with handle 706 read from NURBSurface.dwg. The transaction is aborted
    /// at the end, so none of the insertions or knot changes reach the file. The property checks
    /// always run; the insertion and isoline sections run only when the modeler check passes.
    /// </summary>
    private void NurbSurface_class_part2_9779_Test()
    {
      #region test 3

      string fileForRead = this.GetFileForRead("NURBSurface.dwg", "*.dwg");

      using (Database db = this.CreateDatabase(false, false))
      {
        // Loads the sample drawing into the empty database before any handle lookup.
        db.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
        ObjectId objId;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          // If the handle is missing or is not a NurbSurface, each check is skipped silently.
          if (db.TryGetObjectId(new Handle(706), out objId))
          {
            using (DBObject dbObj = tr.GetObject(objId, OpenMode.ForWrite))
            {
              if (dbObj is NurbSurface)
              {
                NurbSurface nurbs = (NurbSurface)dbObj;
                int ncpU = nurbs.NumberOfControlPointsInU;
                int ncpV = nurbs.NumberOfControlPointsInV;

                // Worked counts: a clamped cubic with 4 control points has 4 + 3 + 1 = 8 knots in
                // each direction.
                Assert(4 == ncpU);
                Assert(4 == ncpV);
                Assert(3 == nurbs.DegreeInU);
                Assert(3 == nurbs.DegreeInV);
                Assert(8 == nurbs.NumberOfKnotsInU);
                Assert(8 == nurbs.NumberOfKnotsInV);
                Assert(false == nurbs.IsClosedInU);
                Assert(false == nurbs.IsClosedInV);
                Assert(false == nurbs.IsPeriodicInU);
                Assert(false == nurbs.IsPeriodicInV);
                Assert(false == nurbs.IsRational);
                Assert(0.0 == nurbs.PeriodInU);
                Assert(0.0 == nurbs.PeriodInV);

                // Control point (1,1) with 4 points per row is index 1*4 + 1 = 5 of ControlPoints,
                // as the later equality assert checks. Its Y and Z are compared after truncation
                // to int.
                Point3d     pnt3d = nurbs.GetControlPointAt(1, 1);
                Assert(29 == (int)pnt3d.Y);
                Assert(4 == (int)pnt3d.Z);
                double      dWeight = nurbs.GetWeight(1, 1);
                Point3d     pnt3d1 = nurbs.ControlPoints[5];
                Assert(pnt3d1 == pnt3d);

                // With 8 knots for a clamped cubic, indices 4 to 7 are the end knots, so index 5
                // gives the end of the range, expected to be 1.0.
                KnotCollection  knots = nurbs.UKnots;
                double          dKnot = knots[5];
                Assert(1.0 == dKnot);
                knots = nurbs.VKnots;
                dKnot = knots[5];
                Assert(1.0 == dKnot);

                // Takes one weight per U row from V column 1. These are the weights for the rows
                // of points inserted below, so the count must match the 4 points given.
                DoubleCollection  arrWeight = new DoubleCollection();
                for (int ii = 0; ii < ncpU; ii++)
                  arrWeight.Add(nurbs.GetWeight(ii, 1));

                PrintNurbSurface(nurbs, true);

                #region google_bug_1_fix_test

                if (TestAux.CheckSpaModeler())
                {
                  Point3dCollection  arrPoints = new Point3dCollection(new Point3d[]{
                                               new Point3d(1.9232, 30.0000, 6.0000),
                                               new Point3d(-1.3460, 30.0000, 6.0000),
                                               new Point3d(-4.6150, 30.0000, 6.0000),
                                               new Point3d(-7.8850, 30.0000, 6.0000)});

                  // Inserts one point per U row at v = 0.5. Afterwards there are 5 points per row,
                  // and the asserts expect the new points at v index 2: indices 2, 7 and 12 are
                  // u*5 + 2 for u = 0, 1, 2.
                  nurbs.InsertControlPointsAtV(0.5, arrPoints, arrWeight);
                  WriteLine("    after InsertControlPointsAtV");
                  PrintNurbSurface(nurbs, false);
                  Assert(4 == nurbs.NumberOfControlPointsInU);
                  Assert(5 == nurbs.NumberOfControlPointsInV);

                  Point3dCollection    arrPointsTest = nurbs.ControlPoints;
                  Assert(arrPointsTest[2] == arrPoints[0]);
                  Assert(arrPointsTest[7] == arrPoints[1]);
                  Assert(arrPointsTest[12] == arrPoints[2]);

                  arrPoints = new Point3dCollection(new Point3d[]{
                              new Point3d(1.9232, 30.0000, 5.0000),
                              new Point3d(-1.3460, 30.0000, 5.0000),
                              new Point3d(-4.6150, 30.0000, 5.0000),
                              new Point3d(-7.8850, 30.0000, 5.0000)});

                  // A second V insertion at 0.4 takes the count per row to 6, which the assert at
                  // the end of this block confirms.
                  nurbs.InsertControlPointsAtV(0.4, arrPoints, arrWeight);

                  // Collects weights along U row 1 for the U insertion below, using the ncpV value
                  // read before the V insertions.
                  DoubleCollection  arrWeight1 = new DoubleCollection();
                  for (int ii = 0; ii < ncpV; ii++)
                    arrWeight1.Add(nurbs.GetWeight(1, ii));

                  Point3dCollection    arrPoints1 = new Point3dCollection(new Point3d[]{
                                                new Point3d(-4.2570642822164437, 27.638924874247362, 0.0),
                                                new Point3d(-2.669620948979188, 29.79494305702293, 4.3481251743656346),
                                                new Point3d(-2.9809000000000001, 30.0, 5.0),
                                                new Point3d(-2.9809000000000001, 30.0, 6.0),
                                                new Point3d(-3.2925335867531821, 30.240315349026808, 8.1528054910892102),
                                                new Point3d(-6.1258021955384261, 28.97504175025899, 11.414040950170719)});

                  // Inserts six points, one per V column, at u = 0.5. With 6 points per row,
                  // indices 12 to 15 are u = 2, v = 0 to 3, so the new points become U row 2.
                  nurbs.InsertControlPointsAtU(0.5, arrPoints1, arrWeight1);
                  Point3dCollection    arrPointsTest1 = nurbs.ControlPoints;
                  Assert(arrPoints1[0] == arrPointsTest1[12]);
                  Assert(arrPoints1[1] == arrPointsTest1[13]);
                  Assert(arrPoints1[2] == arrPointsTest1[14]);
                  Assert(arrPoints1[3] == arrPointsTest1[15]);
                  Assert(5 == nurbs.NumberOfControlPointsInU);
                  Assert(6 == nurbs.NumberOfControlPointsInV);
                }

                #endregion // google_bug_1_fix_test

              }
            }

            #region insert_knot_test

            // Looks up the same handle again in the same transaction to test isolines and knot
            // insertion.
            if (TestAux.CheckSpaModeler())
            {
              ObjectId    objId1;
              if (db.TryGetObjectId(new Handle(706), out objId1))
              {
                using (DBObject dbObj = tr.GetObject(objId1, OpenMode.ForWrite))
                {
                  if (dbObj is NurbSurface)
                  {
                    NurbSurface     nurbs = (NurbSurface)dbObj;
                    // GetIsoline UV
                    Curve[]         outerLinesU = nurbs.GetIsolineAtU(1);
                    Curve[]         outerLinesV = nurbs.GetIsolineAtV(1);

                    // test for planar curve
                    Spline          spU, spV;
                    spU = (Spline)outerLinesU[0];
                    int             uu = spU.NumControlPoints;
                    // The test expects the U isoline to be non-planar and the V isoline to be
                    // planar.
                    Assert(false == spU.IsPlanar);
                    spV = (Spline)outerLinesV[0];
                    Assert(true == spV.IsPlanar);

                    // Counts taken before insertion, used as the baseline for the asserts below.
                    int    uKnots = nurbs.NumberOfKnotsInU;
                    int    vKnots = nurbs.NumberOfKnotsInV;

                    // Inserting a new interior knot at 0.3 adds exactly one knot.
                    nurbs.InsertKnotAtU(0.3);                                // insert AU
                    Assert(nurbs.NumberOfKnotsInU == (uKnots + 1));
                    // Repeated insertion at 0.3 is expected to leave the count at the baseline +
                    // 1. The test then also inserts at the start parameter 0.0 without checking
                    // the result.
                    nurbs.InsertKnotAtU(0.3);
                    nurbs.InsertKnotAtU(0.3);
                    nurbs.InsertKnotAtU(0.3);
                    Assert(nurbs.NumberOfKnotsInU == (uKnots + 1));
                    nurbs.InsertKnotAtU(0.0);
                    // The same sequence in V: one added knot at 0.3, no further growth from
                    // repeats, then an unchecked insert at 0.0.
                    nurbs.InsertKnotAtV(0.3);                                // insert AV
                    Assert(nurbs.NumberOfKnotsInV == (vKnots + 1));
                    nurbs.InsertKnotAtV(0.3);
                    nurbs.InsertKnotAtV(0.3);
                    nurbs.InsertKnotAtV(0.3);
                    Assert(nurbs.NumberOfKnotsInV == (vKnots + 1));
                    nurbs.InsertKnotAtV(0.0);
                  }
                }
              }
            }

            #endregion // insert_knot_test

          }
          // Discards every change, so the stored drawing keeps its original surface.
          tr.Abort();
        }
      }
      return;
      #endregion
    }

    /// <summary>
    /// Loads fileForRead into a new database each time, so every call removes from the stored
    /// surface rather than from an earlier result. It removes control point iNumberCtrlPoint in V
    /// when bIsV is true and in U otherwise, then compares the knots of that direction at the
    /// indices in indArr with the values in indTestArr, in the same order. The transaction is
    /// aborted, so the file never changes.
    /// </summary>
    void RemoveControlPoints(
       String fileForRead,
       Handle hdl,
       int iNumberCtrlPoint,
       bool bIsV,
       IntegerCollection indArr,
       DoubleCollection indTestArr)
    {
      using (Database db = this.CreateDatabase(false, false))
      {
        db.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
        ObjectId  objId;
        // A missing handle or an object of another type skips every check without failing.
        if (db.TryGetObjectId(hdl, out objId))
        {
          using (Transaction tr = db.TransactionManager.StartTransaction())
          {
            using (DBObject dbObj = tr.GetObject(objId, OpenMode.ForWrite))
            {
              if (dbObj is NurbSurface)
              {
                NurbSurface     nurbs = (NurbSurface)dbObj;
                // Holds whichever direction's knots were changed, for the comparison after the
                // branch.
                KnotCollection  knots;
                if (bIsV)
                {
                  // VKnots
                  WriteLine("    before RemoveControlPointsAtV");
                  // Dumps the surface before and after removal so the log shows the change.
                  PrintNurbSurface(nurbs, false);
                  nurbs.RemoveControlPointsAtV(iNumberCtrlPoint);
                  WriteLine("    after RemoveControlPointsAtV");
                  PrintNurbSurface(nurbs, false);
                  knots = nurbs.VKnots;
                }
                else
                {
                  // UKnots
                  WriteLine("    before RemoveControlPointsAtU");
                  PrintNurbSurface(nurbs, false);
                  nurbs.RemoveControlPointsAtU(iNumberCtrlPoint);
                  WriteLine("    after RemoveControlPointsAtU");
                  PrintNurbSurface(nurbs, false);
                  knots = nurbs.UKnots;
                }
                // The two lists must have the same length, so each index is paired with one
                // expected value.
                Assert(indArr.Count == indTestArr.Count);
                int         ii = 0;
                foreach (int ind in indArr)
                {
                  // Each knot must lie within 1e-8 of its expected value. That tolerance lets
                  // eight-digit values such as 0.28571428 stand for 2/7.
                  Assert((knots[ind] - 1.0E-8 < indTestArr[ii]) && (indTestArr[ii++] < (knots[ind]) + 1.0E-8));
                }
              }
            }
            tr.Abort();
          }
        }
      }
    }

    /// <summary>
    /// Reopens NURBSurface.dwg, explodes the surface with handle 706 and adds each resulting Spline
    /// to the current space. Each Spline must be planar, and the drawing is saved with the new
    /// splines. Objects from Explode that are not Splines are neither checked nor added.
    /// </summary>
    private void NurbSurface_Explode_9779_Test()
    {
      string fileForRead = this.GetFileForRead("NURBSurface.dwg", "*.dwg");

      using (Database db = this.CreateDatabase(false, false))
      {
        db.ReadDwgFile(fileForRead, FileOpenMode.OpenForReadAndAllShare, false, "");
        ObjectId objId;
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord btr = tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
          {
            if (db.TryGetObjectId(new Handle(706), out objId))
            {
              using (DBObject dbObj = tr.GetObject(objId, OpenMode.ForWrite))
              {
                if (dbObj is NurbSurface)
                {
                  NurbSurface surface = (NurbSurface)dbObj;
                  DBObjectCollection col = new DBObjectCollection();
                  // Explode fills col with new objects; the surface itself stays in the database.
                  surface.Explode(col);

                  foreach (DBObject ent in col)
                  {
                    if (ent is Spline)
                    {
                      Spline spl = (Spline)ent;
                      Assert(true == spl.IsPlanar);
                      // Each spline must be appended to the block and registered with the
                      // transaction before the commit, to be saved.
                      btr.AppendEntity(spl);
                      tr.AddNewlyCreatedDBObject(spl, true);
                    }
                  }
                }
              }
            }
          }
          tr.Commit();
        }

        this.SaveAs(db, "NurbSurface_explode_9779_");
      }
      return;
    }

    /// <summary>
    /// Drives RemoveControlPoints with expected knot values after each removal. Each call reloads
    /// the file, so calls do not build on one another. All calls run only when the modeler check
    /// passes.
    /// </summary>
    private void NurbSurface_RemoveControlPoints_9779_Test()
    {
      string fileForRead = this.GetFileForRead("NURBSurface2.dwg", "*.dwg");
      Handle handle = new Handle(0x2E1);
      IntegerCollection indArr;
      DoubleCollection indTestArr;

      if (TestAux.CheckSpaModeler())
      {
        #region Not closed in U & V direction
        // U knots at indices 2 to 10, nine values. After removal the interior knots are sevenths
        // with one missing. Removing point 0, 1 or 2 drops 1/7, so the list runs 0, 0, 2/7 ...
        // 6/7, 1, 1.
        indArr = new IntegerCollection(new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 });
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.28571428, 0.42857142,
                                 0.57142857, 0.71428571, 0.85714285, 1, 1});
        RemoveControlPoints(fileForRead, handle, 0, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 1, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 2, false, indArr, indTestArr);

        // Removing point 3 drops 3/7 instead.
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.14285714, 0.28571428,
                                 0.57142857, 0.71428571, 0.85714285, 1, 1});
        RemoveControlPoints(fileForRead, handle, 3, false, indArr, indTestArr);

        // Removing point 4 drops 4/7.
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.14285714, 0.28571428,
                                 0.42857142, 0.71428571, 0.85714285, 1, 1});
        RemoveControlPoints(fileForRead, handle, 4, false, indArr, indTestArr);
        // Removing point 5 drops 5/7.
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.14285714, 0.28571428,
                                 0.42857142, 0.57142857, 0.85714285, 1, 1});
        RemoveControlPoints(fileForRead, handle, 5, false, indArr, indTestArr);

        // Removing points 6 to 9 all drop 6/7, so they share one expected list.
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.14285714, 0.28571428,
                                 0.42857142, 0.57142857, 0.71428571, 1, 1});
        RemoveControlPoints(fileForRead, handle, 6, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 7, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 8, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 9, false, indArr, indTestArr);

        // V knots at indices 2 to 9, eight values in sixths. Removing point 0, 1 or 2 drops 1/6.
        indArr = new IntegerCollection(new int[] { 2, 3, 4, 5, 6, 7, 8, 9 });
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.33333333, 0.5,
                                 0.66666666, 0.83333333, 1, 1});
        RemoveControlPoints(fileForRead, handle, 0, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 1, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 2, true, indArr, indTestArr);

        // Removing V point 3 drops 1/2 (3/6).
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.16666666, 0.33333333,
                                 0.66666666, 0.83333333, 1, 1});
        RemoveControlPoints(fileForRead, handle, 3, true, indArr, indTestArr);

        // Removing V point 4 drops 2/3 (4/6).
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.16666666, 0.33333333,
                                 0.5, 0.83333333, 1, 1});
        RemoveControlPoints(fileForRead, handle, 4, true, indArr, indTestArr);
        // Removing V points 5 to 8 drop 5/6.
        indTestArr = new DoubleCollection(new double[]
                               { 0, 0, 0.16666666, 0.33333333,
                                 0.5, 0.66666666, 1, 1});
        RemoveControlPoints(fileForRead, handle, 5, true, indArr, indTestArr);

        RemoveControlPoints(fileForRead, handle, 6, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 7, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 8, true, indArr, indTestArr);
        #endregion

        #region closed in V direction
        // Checks a second surface in the same file at indices 3 to 6. Removal in either direction
        // at points 0 to 2 is expected to leave 0, 0, 1, 1 there.
        handle = new Handle(0x2C2);
        indArr = new IntegerCollection(new int[] { 3, 4, 5, 6 });
        indTestArr = new DoubleCollection(new double[]{ 0, 0, 1, 1});
        RemoveControlPoints(fileForRead, handle, 0, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 1, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 2, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 0, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 1, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 2, true, indArr, indTestArr);

        WriteLine("      NURBSurface3.dwg");
        // The same handle is looked up in NURBSurface3.dwg. For points 0 to 2 in both directions,
        // indices 3 to 6 are expected to read 0, 2/3, 1, 1.
        fileForRead = this.GetFileForRead("NURBSurface3.dwg", "*.dwg");
        indTestArr = new DoubleCollection(new double[]{ 0, 0.66666666, 1, 1});
        RemoveControlPoints(fileForRead, handle, 0, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 1, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 2, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 0, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 1, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 2, true, indArr, indTestArr);
        // Removing point 3 or 4 in either direction is expected to leave 1/3 in place of 2/3.
        indTestArr = new DoubleCollection(new double[]{ 0, 0.33333333, 1, 1});
        RemoveControlPoints(fileForRead, handle, 3, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 4, false, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 3, true, indArr, indTestArr);
        RemoveControlPoints(fileForRead, handle, 4, true, indArr, indTestArr);
        #endregion

      }
    }

  }
}
