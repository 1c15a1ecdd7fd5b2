using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using System.Windows.Forms;

namespace TD_MgdTest
{
    partial class TestModelers : TestCore
    {
        #region ExtrudedSurface

        /// <summary>
        /// Extrudes four small circles, a rectangle, a spline and a line with shared default
        /// options and saves the drawing, even when the modeler check fails and no surface is made.
        /// </summary>
        private void ExtrudedSurfaceTest()
        {
            const string filename = "ExtrudedSurfaceTest_";
            using (Database db = CreateDatabase(true, true))
            using (Transaction ta = db.TransactionManager.StartTransaction())
            {
                SweepOptions sweepOptions = new SweepOptions();
                // The color is fixed so every extruded surface in the saved file shares one color.
                Color color = Color.FromRgb((byte)123, (byte)72, (byte)55);

                // Create entities
                Circle circleFirstEntity = new Circle(new Point3d(1.5, 1.5, 0), Vector3d.ZAxis, 0.5);
                Circle circleSecondEntity = new Circle(new Point3d(1.5, 8.5, 0), Vector3d.ZAxis, 0.5);
                Circle circleThirdEntity = new Circle(new Point3d(18.5, 8.5, 0), Vector3d.ZAxis, 0.5);
                Circle circleFourthEntity = new Circle(new Point3d(18.5, 1.5, 0), Vector3d.ZAxis, 0.5);
                Polyline polylineEntity = new Polyline();
                polylineEntity.Reset(false, 0);
                polylineEntity.AddVertexAt(0, new Point2d(0, -1), 0, 0, 0);
                polylineEntity.AddVertexAt(1, new Point2d(0, 11), 0, 0, 0);
                polylineEntity.AddVertexAt(2, new Point2d(20, 11), 0, 0, 0);
                polylineEntity.AddVertexAt(3, new Point2d(20, -1), 0, 0, 0);
                polylineEntity.Closed = true;
                // The rectangle is raised to z 10, the height the circles reach when extruded
                // along a 10-unit Z vector.
                polylineEntity.Elevation = 10;
                Vector3d direction = Vector3d.ZAxis * 10;

                // These profile entities are never appended to the block; they are only passed to
                // the extrusion calls.
                Line lineEntity = new Line(new Point3d(0, 1, 0), new Point3d(3, 3, 0));
                Point3dCollection ctrlPoints = new Point3dCollection();
                ctrlPoints.Add(new Point3d(-4.99, -6.41, 0));
                ctrlPoints.Add(new Point3d(-7.05, -3.97, 0));
                ctrlPoints.Add(new Point3d(-5.92, -1.49, 0));
                ctrlPoints.Add(new Point3d(-8.39, -3.86, 0));
                Spline splineEntity = new Spline(ctrlPoints, 3, 0);

                // Surfaces are created only when the modeler check passes; otherwise the commit
                // and save below still run, leaving a file without surfaces.
                if (TestAux.CheckSpaModeler()) // Is SpaModeler--run this test--else skip. 
                {
                    // Create Surfaces
                    createExtrudedSurface(circleFirstEntity, direction, sweepOptions, color, db.CurrentSpaceId, ta);
                    createExtrudedSurface(circleSecondEntity, direction, sweepOptions, color, db.CurrentSpaceId, ta);
                    createExtrudedSurface(circleThirdEntity, direction, sweepOptions, color, db.CurrentSpaceId, ta);
                    createExtrudedSurface(circleFourthEntity, direction, sweepOptions, color, db.CurrentSpaceId, ta);
                    // The vector drops from 10 to 0.5 (10 × 0.05), so the remaining three profiles
                    // are extruded only half a unit.
                    direction = direction * 0.05;
                    createExtrudedSurface(polylineEntity, direction, sweepOptions, color, db.CurrentSpaceId, ta);
                    createExtrudedSurface(splineEntity, direction, sweepOptions, color, db.CurrentSpaceId, ta);
                    // The line's surface is shifted 30 units along X so it sits apart from the
                    // rectangle, which ends at x 20.
                    createExtrudedSurface(lineEntity, direction, sweepOptions, color, db.CurrentSpaceId, ta).
                        TransformBy(Matrix3d.Displacement(new Vector3d(30, 0, 0)));
                }

                // Save
                ta.Commit();
                // The file name is written only after the commit, so the saved file holds the
                // committed surfaces.
                SaveAs(db, string.Format("{0}", filename));
            }
        }
        #endregion ExtrudedSurface

        #region SweepSurface


        /// <summary>
        /// Checks that every SweepOptionsBuilder setting round-trips, both on the builder and after
        /// conversion to SweepOptions, then sweeps a small circle along an open polyline and saves
        /// the result.
        /// </summary>
        public void SweepSurfaceTest()
        {   
            const string filename = "SweepSurfaceTest_";
            using (Database db = CreateDatabase(true, true))
            using (Transaction ta = db.TransactionManager.StartTransaction())
            using (BlockTableRecord block = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
            {
                // Create path entity
                Polyline path = new Polyline(4);
                // The path has four vertices and is left open, unlike the closed rectangle used in
                // the extrusion test.
                path.AddVertexAt(0, new Point2d(0, -1), 0, 0, 0);
                path.AddVertexAt(1, new Point2d(0, 11), 0, 0, 0);
                path.AddVertexAt(2, new Point2d(20, 11), 0, 0, 0);
                path.AddVertexAt(3, new Point2d(20, -1), 0, 0, 0);
                block.AppendEntity(path);
                ta.AddNewlyCreatedDBObject(path, true);
                // Create swept entity
                Vector3d pathVector = new Vector3d(0, 12, 0);
                // The result of RotateBy is not stored, so the vector keeps its value and nothing
                // below reads it.
                Vector3d normalVector = pathVector.GetNormal();
                var angle = (3 * Math.PI) / 2;
                normalVector.RotateBy(angle, -Vector3d.YAxis);
                // The profile circle has radius 0.05 and sits at z 10.5, above the path drawn at z
                // 0.
                Circle sweptCircle = new Circle(new Point3d(16.55, 5, 10.5), Vector3d.ZAxis, 0.05);
                block.AppendEntity(sweptCircle);
                ta.AddNewlyCreatedDBObject(sweptCircle, true);

                //Testing SweepOptionsBuilder
                SweepOptionsBuilder sob = new SweepOptionsBuilder();
                sob.Bank = true;
                Assert(sob.Bank);
                sob.Align = SweepOptionsAlignOption.AlignSweepEntityToPath;
                Assert(SweepOptionsAlignOption.AlignSweepEntityToPath == sob.Align);
                // 0.1 is compared with exact equality, which holds because the same literal is
                // stored and read back with no arithmetic.
                sob.AlignAngle = 0.1;
                Assert(0.1 == sob.AlignAngle);
                sob.AlignStart = true;
                Assert(sob.AlignStart);
                sob.DraftAngle = 0.0;
                Assert(0.0 == sob.DraftAngle);
                sob.CheckIntersections = true;
                Assert(sob.CheckIntersections);
                sob.StartDraftDist = 0.0;
                Assert(0.0 == sob.StartDraftDist);
                sob.EndDraftDist = 0.0;
                Assert(0.0 == sob.EndDraftDist);
                sob.TwistAngle = 0.0;
                Assert(0.0 == sob.TwistAngle);
                sob.ScaleFactor = 1.0;
                Assert(1.0 == sob.ScaleFactor);
                // The options are copied from the builder's output here, before BasePoint and the
                // transforms are set on the second builder, so the sweep below uses options
                // without those later settings.
                SweepOptions sweepOpt = new SweepOptions(sob.ToSweepOptions());
                // A second builder is seeded from the copied options, so the values set on the
                // first builder should carry over; the checks further down depend on this.
                SweepOptionsBuilder sb = new SweepOptionsBuilder(sweepOpt);
                Point3d basePoint = new Point3d(1.0, 2.0, 3.0);
                sb.BasePoint = basePoint;
                Assert(basePoint == sb.BasePoint);
                sb.PathEntityTransform = Matrix3d.Identity;
                Assert(Matrix3d.Identity == sb.PathEntityTransform);
                sb.SweepEntityTransform = Matrix3d.Identity;
                // Check sweep surface creation
                SweptSurface sweepSurface = new SweptSurface();
                
                if (TestAux.CheckSpaModeler()) // Is SpaModeler--run this test--else skip. 
                {
                    // The sweep uses the options taken before BasePoint was set on the second
                    // builder.
                    sweepSurface.CreateSweptSurface(sweptCircle, path, sweepOpt);
                    block.AppendEntity(sweepSurface);
                    ta.AddNewlyCreatedDBObject(sweepSurface, true);
                    Entity entity = sweepSurface.SweepEntity;
                    entity = sweepSurface.PathEntity;
                    SweepOptions sweepOpt1 = sweepSurface.SweepOptions;
                    sweepSurface.SweepOptions = sweepOpt;
                    // An assignment expression yields the assigned value, so each of these pairs
                    // writes a property and then reads it back without asserting.
                    bool isBanked = sweepSurface.Bank = true;
                    isBanked = sweepSurface.Bank;
                    double scle = sweepSurface.ScaleAlongPath = 1;
                    scle = sweepSurface.ScaleAlongPath;
                    var twist = sweepSurface.TwistAlongPath = 0.0;
                    twist = sweepSurface.TwistAlongPath;
                    var rotate = sweepSurface.ProfileRotation = 0.1;
                    rotate = sweepSurface.ProfileRotation;
                }

                // The options are rebuilt from the second builder; the asserts that follow require
                // the first builder's values to have survived the copy, together with the newly
                // set BasePoint and path transform.
                sweepOpt = new SweepOptions(sb.ToSweepOptions());
                Assert(sweepOpt.Bank);
                Assert(SweepOptionsAlignOption.AlignSweepEntityToPath == sweepOpt.Align);
                Assert(0.1 == sweepOpt.AlignAngle);
                Assert(sweepOpt.AlignStart);
                Assert(0.0 == sweepOpt.DraftAngle);
                Assert(sweepOpt.CheckIntersections);
                Assert(0.0 == sweepOpt.StartDraftDist);
                Assert(0.0 == sweepOpt.EndDraftDist);
                Assert(0.0 == sweepOpt.TwistAngle);
                Assert(1.0 == sweepOpt.ScaleFactor);
                Assert(Matrix3d.Identity == sweepOpt.PathEntityTransform);
                Assert(basePoint == sweepOpt.BasePoint);
                if (TestAux.CheckSpaModeler()) // Is SpaModeler--run this test--else skip. 
                {
                    // The curve-check results are read but not asserted, so this block only
                    // requires the calls to complete without throwing.
                    sweepOpt.CheckPathCurve(path, false);
                    //Tests SweepOptionsCheckSweepCurveOut
                    SweepOptionsCheckSweepCurveOut co = sweepOpt.CheckSweepCurve(sweptCircle, false);
                    var apprArcLen = co.ApproximateArcLength;
                    var closed = co.Closed;
                    var point = co.Point;
                    var vector = co.Vector;
                    var planarity = co.Planarity;
                }
                // Test SweepOptions.Clone
                sweepOpt.Clone();

                // Save
                ta.Commit();
                // The save happens after the commit, as in the other tests.
                SaveAs(db, string.Format("{0}", filename));
            }
        }
        #endregion SweepSurface

        #region LoftSurface

        /// <summary>
        /// Builds and round-trips loft options, checks two circles as cross sections and two lines
        /// as guides, creates a lofted surface and saves the drawing.
        /// </summary>
        private void LoftSurfaceTest()
        {
            const string filename = "LoftSurfaceTest_";
            using (Database db = CreateDatabase(true, true))
            using (Transaction ta = db.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord block = (BlockTableRecord)ta.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                {
                    // Create an array of curves
                    Circle circleFirstEntity = new Circle(new Point3d(18, 8, 15.5), Vector3d.ZAxis, 2);
                    Circle circleSecondEntity = new Circle(new Point3d(18, 8, 17.5), Vector3d.ZAxis, 1);

                    Point3dCollection pointCollection = new Point3dCollection();
                    pointCollection.Add(new Point3d(20, 8, 15.5));
                    pointCollection.Add(new Point3d(19.3, 8, 16.5));
                    pointCollection.Add(new Point3d(19, 8, 17.5));
                    // Each guide line runs from the first to the third collected point, so the
                    // middle point does not affect the line.
                    Line lineFirstEntity = new Line(pointCollection[0], pointCollection[2]);

                    // The collection is cleared and reused; the first line already holds its own
                    // endpoints, so clearing it does not change that line.
                    pointCollection.Clear();
                    pointCollection.Add(new Point3d(16, 8, 15.5));
                    pointCollection.Add(new Point3d(16.7, 8, 16.5));
                    pointCollection.Add(new Point3d(17, 8, 17.5));

                    // This spline is created empty and never used.
                    Spline splineFirstEntity = new Spline();
                    Line lineSecondEntity = new Line(pointCollection[0], pointCollection[2]);

                    // Create Empty Loft Surface
                    LoftedSurface loftSurface = new LoftedSurface();

                    // Create and set loft options
                    LoftOptionsBuilder loftOptionsBuilder = new LoftOptionsBuilder();
                    loftOptionsBuilder.NoTwist = true;
                    loftOptionsBuilder.Simplify = true;
                    loftOptionsBuilder.VirtualGuide = true;
                    // The second builder is seeded from the first builder's output, so the asserts
                    // below test that NoTwist, Simplify and VirtualGuide survive the conversion.
                    LoftOptionsBuilder loftOptionsBuilder1 = new LoftOptionsBuilder(loftOptionsBuilder.ToLoftOptions());
                    Assert(loftOptionsBuilder1.NoTwist);
                    Assert(loftOptionsBuilder1.Simplify);
                    Assert(loftOptionsBuilder1.VirtualGuide);
                    loftOptionsBuilder1.AlignDirection = true;
                    Assert(loftOptionsBuilder1.AlignDirection);
                    loftOptionsBuilder1.ArcLengthParam = true;
                    Assert(loftOptionsBuilder1.ArcLengthParam);
                    loftOptionsBuilder1.Closed = true;
                    Assert(loftOptionsBuilder1.Closed);
                    loftOptionsBuilder1.Ruled = true;
                    Assert(loftOptionsBuilder1.Ruled);
                    loftOptionsBuilder1.DraftEnd = 2;
                    Assert(2 == loftOptionsBuilder1.DraftEnd);
                    loftOptionsBuilder1.DraftStart = 0.5;
                    Assert(0.5 == loftOptionsBuilder1.DraftStart);
                    loftOptionsBuilder1.DraftEndMag = 2;
                    Assert(2 == loftOptionsBuilder1.DraftEndMag);
                    loftOptionsBuilder1.DraftStartMag = 0.5;
                    Assert(0.5 == loftOptionsBuilder1.DraftStartMag);
                    loftOptionsBuilder1.NormalOption = LoftOptionsNormalOption.AllNormal;
                    Assert(LoftOptionsNormalOption.AllNormal == loftOptionsBuilder1.NormalOption);

                    LoftOptionsBuilder loftOptionsBuilder2 = new LoftOptionsBuilder();
                    // This builder only shows that reading loft options from the database's system
                    // variables completes; its values are not checked.
                    loftOptionsBuilder2.SetOptionsFromSysvars(db);

                    LoftOptions loftOptionsBuilder3;
                    loftOptionsBuilder3 = new LoftOptions();

                    // Options built from the fully set builder are checked field by field,
                    // covering the conversion from builder to LoftOptions.
                    LoftOptions loftOptions = new LoftOptions(loftOptionsBuilder1.ToLoftOptions());
                    Assert(loftOptions.NoTwist);
                    Assert(loftOptions.Simplify);
                    Assert(loftOptions.VirtualGuide);
                    Assert(loftOptions.AlignDirection);
                    Assert(loftOptions.ArcLengthParam);
                    Assert(loftOptions.Closed);
                    Assert(loftOptions.Ruled);
                    Assert(2 == loftOptions.DraftEnd);
                    Assert(0.5 == loftOptions.DraftStart);
                    Assert(2 == loftOptions.DraftEndMag);
                    Assert(0.5 == loftOptions.DraftStartMag);
                    Assert(LoftOptionsNormalOption.AllNormal == loftOptions.NormalOption);
                    loftOptions.Clone();

                    // Append curves to block
                    Entity[] crossSections = new Entity[2] { circleFirstEntity, circleSecondEntity };
                    Entity[] guideCurves = new Entity[2] { lineFirstEntity, lineSecondEntity };

                    // The guides and cross sections are appended before the checks and the loft
                    // run, so they are database-resident when used.
                    block.AppendEntity(lineFirstEntity);
                    ta.AddNewlyCreatedDBObject(lineFirstEntity, true);

                    block.AppendEntity(lineSecondEntity);
                    ta.AddNewlyCreatedDBObject(lineSecondEntity, true);

                    block.AppendEntity(circleFirstEntity);
                    ta.AddNewlyCreatedDBObject(circleFirstEntity, true);

                    block.AppendEntity(circleSecondEntity);
                    ta.AddNewlyCreatedDBObject(circleSecondEntity, true);
                    // Eveluate options

                    if (TestAux.CheckSpaModeler()) // Is SpaModeler--run this test--else skip. 
                    {
                        // The path check reuses the first guide line as a path curve.
                        loftOptions.CheckGuideCurves(guideCurves, true);
                        loftOptions.CheckPathCurve(lineFirstEntity, true);
                        LoftOptionsCheckCurvesOut test = loftOptions.CheckCrossSectionCurves(crossSections, true);
                        // Both cross sections are closed circles on flat planes, so all-closed and
                        // all-planar must hold and all-open must not.
                        Assert(test.AllClosed);
                        Assert(!test.AllOpen);

                        Assert(test.AllPlanar);

                        // Create loft
                        loftSurface.CreateLoftedSurface(crossSections, guideCurves, null, loftOptionsBuilder.ToLoftOptions());
                        loftSurface.Color = Color.FromRgb((byte)252, (byte)120, (byte)39);
                        block.AppendEntity(loftSurface);
                        ta.AddNewlyCreatedDBObject(loftSurface, true);
                        var crossSect = loftSurface.CrossSections;
                        var guide = loftSurface.GuideCurves;
                        loftSurface.LoftOptions = loftOptionsBuilder.ToLoftOptions();
                        LoftOptions opts = loftSurface.LoftOptions;
                        var pathEntity = loftSurface.PathEntity;
                        int numberOfSections = loftSurface.NumberOfCrossSections;
                        bool closed = loftSurface.Closed;
                        // Closed is written back with the value it already had, which checks only
                        // that the setter accepts it.
                        loftSurface.Closed = closed;
                    }
                }
                // Save
                ta.Commit();
                SaveAs(db, string.Format("{0}", filename));
            }
        }


        #endregion LoftSurface

        #region RevolvedSurface


        /// <summary>
        /// Revolves a thin closed profile around a Y-direction axis in several variants, covering
        /// angles below and above a full turn and changes to the axis direction, with each copy
        /// moved apart, then saves.
        /// </summary>
        public void RevolvedSurfaceTest()
        {
            const string filename = "RevolvedSurfaceTest_";
            using (Database db = CreateDatabase(true, true))
            using (Transaction ta = db.TransactionManager.StartTransaction())
            using (BlockTableRecord block = (BlockTableRecord)ta.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
            {
                // Create empty revolve surface
                RevolvedSurface revolvedSurface = new RevolvedSurface();

                // Create an array of curves
                Polyline polylineEntity = new Polyline();
                // The profile is a 0.1 by 3 rectangle at x 16 to 16.1, y 5 to 8, raised to z 10.5,
                // the height of the axis point below.
                polylineEntity.Reset(false, 0);
                polylineEntity.AddVertexAt(0, new Point2d(16, 5), 0, 0, 0);
                polylineEntity.AddVertexAt(1, new Point2d(16.1, 5), 0, 0, 0);
                polylineEntity.AddVertexAt(2, new Point2d(16.1, 8), 0, 0, 0);
                polylineEntity.AddVertexAt(3, new Point2d(16, 8), 0, 0, 0);
                polylineEntity.Closed = true;
                polylineEntity.Elevation = 10.5;

                // Set revolve options
                RevolveOptionsBuilder revolvOptionsBuilder = new RevolveOptionsBuilder();
                revolvOptionsBuilder.TwistAngle = 0; 
                Assert(0 == revolvOptionsBuilder.TwistAngle);
                revolvOptionsBuilder.DraftAngle = 0;
                Assert(0 == revolvOptionsBuilder.DraftAngle);
                revolvOptionsBuilder.CloseToAxis = true;
                Assert(revolvOptionsBuilder.CloseToAxis);
                RevolveOptionsBuilder revolvOptionsBuilder1 = new RevolveOptionsBuilder(revolvOptionsBuilder.ToRevolveOptions());
                RevolveOptions revolveOptions = new RevolveOptions();
                // The option object created just above is replaced here by the builder's output.
                revolveOptions = revolvOptionsBuilder.ToRevolveOptions();
                RevolveOptions revolveOptionsTmp = new RevolveOptions(revolveOptions);
                Assert(revolveOptionsTmp.CloseToAxis == revolveOptions.CloseToAxis);
                Assert(revolveOptionsTmp.DraftAngle == revolveOptions.DraftAngle);
                Assert(revolveOptionsTmp.TwistAngle == revolveOptions.TwistAngle);
                if (TestAux.CheckSpaModeler()) // Is SpaModeler--run this test--else skip. 
                {
                    // Create revolve
                    Point3d axisPoint = new Point3d(16.7, 5, 10.5);
                    double angle = Math.PI;
                    revolvedSurface.CreateRevolvedSurface(polylineEntity, axisPoint, Vector3d.YAxis, 
                        angle, 0, revolvOptionsBuilder.ToRevolveOptions());
                    // Check revolve curve
                    RevolveOptionsCheckRevolveCurveOut test = revolveOptions.CheckRevolveCurve(polylineEntity, axisPoint, Vector3d.YAxis, true);
                    Assert(test.Closed);
                    Assert(test.EndPointsOnAxis == false);
                    Assert(test.Planar);
                    // Clone Options
                    revolveOptions.Clone();
                    // A 120° (2π/3) turn about an X-direction axis through (6.7, 5, 10.5) is
                    // applied to the first surface before it is appended.
                    Matrix3d matrix = Matrix3d.Rotation(2.0 * Math.PI / 3.0, Vector3d.XAxis, new Point3d(6.7, 5.0, 10.5));
                    revolvedSurface.TransformBy(matrix);
                    revolvedSurface.Color = Color.FromRgb((byte)230, (byte)25, (byte)230);
                    block.AppendEntity(revolvedSurface);
                    ta.AddNewlyCreatedDBObject(revolvedSurface, true);
                    // Test RevolveEntity
                    Entity retEntity = revolvedSurface.RevolveEntity;
                    // Test RevolveOptions
                    RevolveOptions retRevOptions = revolvedSurface.RevolveOptions;
                    revolvedSurface.RevolveOptions = retRevOptions;
                    // Test SetRevolve
                    RevolvedSurface revolvedSurfaceTest_Set = new RevolvedSurface();
                    // SetRevolve runs on a surface that has no profile entity; the copy is moved
                    // 20 units along Y.
                    revolvedSurfaceTest_Set.SetRevolve(axisPoint, Vector3d.YAxis, angle, revolvOptionsBuilder.ToRevolveOptions());
                    block.AppendEntity(revolvedSurfaceTest_Set);
                    ta.AddNewlyCreatedDBObject(revolvedSurfaceTest_Set, true);
                    revolvedSurfaceTest_Set.TransformBy(Matrix3d.Displacement(new Vector3d(0, 20, 0)));
                    // Test AxisDirection
                    RevolvedSurface revolvedSurfaceTest_AxDir = new RevolvedSurface();
                    revolvedSurfaceTest_AxDir.AxisDirection = Vector3d.ZAxis;
                    // This surface gets its axis only through property setters, with a Z-direction
                    // axis instead of the Y axis used elsewhere.
                    Assert(Vector3d.ZAxis == revolvedSurfaceTest_AxDir.AxisDirection);
                    // Test AxisPoint
                    revolvedSurfaceTest_AxDir.AxisPoint = axisPoint;
                    Assert(axisPoint == revolvedSurfaceTest_AxDir.AxisPoint);
                    // Test RevolveAngle
                    revolvedSurfaceTest_AxDir.RevolveAngle = angle;
                    Assert(angle == revolvedSurfaceTest_AxDir.RevolveAngle);
                    // Test StartAngle
                    Assert(0 == revolvedSurfaceTest_AxDir.StartAngle);
                    block.AppendEntity(revolvedSurfaceTest_AxDir);
                    ta.AddNewlyCreatedDBObject(revolvedSurfaceTest_AxDir, true);
                    revolvedSurfaceTest_AxDir.TransformBy(Matrix3d.Displacement(new Vector3d(0, -20, 0)));
                    // Check RevolveAngle >= 2 PI
                    RevolvedSurface revolvedSurfaceTest_RevAngle = new RevolvedSurface();
                    // Uses a revolve angle of 3π, more than a full turn, and then sets 10π, so the
                    // surface must accept angles larger than 2π.
                    revolvedSurfaceTest_RevAngle.CreateRevolvedSurface(polylineEntity, axisPoint, 
                        Vector3d.YAxis, Math.PI * 3.0, 0d, revolvOptionsBuilder.ToRevolveOptions());
                    block.AppendEntity(revolvedSurfaceTest_RevAngle);
                    ta.AddNewlyCreatedDBObject(revolvedSurfaceTest_RevAngle, true);
                    revolvedSurfaceTest_RevAngle.RevolveAngle = Math.PI * 10.0;
                    revolvedSurfaceTest_RevAngle.TransformBy(Matrix3d.Displacement(new Vector3d(0, 40, 0)));
                    // Check RevolveAngle < 2 PI
                    RevolvedSurface revolvedSurfaceTest_fullObject = new RevolvedSurface();
                    revolvedSurfaceTest_fullObject.CreateRevolvedSurface(polylineEntity, axisPoint, Vector3d.YAxis, Math.PI,
                        0d, revolvOptionsBuilder.ToRevolveOptions());
                    block.AppendEntity(revolvedSurfaceTest_fullObject);
                    ta.AddNewlyCreatedDBObject(revolvedSurfaceTest_fullObject, true);
                    // The new axis direction (0, 2, 0) points along Y but has length 2, so the
                    // setter receives a vector that is not unit length.
                    revolvedSurfaceTest_fullObject.AxisDirection = new Vector3d(0, 2, 0);
                    revolvedSurfaceTest_fullObject.TransformBy(Matrix3d.Displacement(new Vector3d(0, 60, 0)));
                    // The offsets along Y of 20, 40, 60 and 80, with -20 for the property-only
                    // surface, keep the copies from overlapping in the saved file.
                    revolvedSurfaceTest_fullObject.Color = Color.FromRgb((byte)230, (byte)250, (byte)00);
                    // Check AxisDirection other than Z axis
                    RevolvedSurface revolvedSurfaceTest_scaleObject = new RevolvedSurface();
                    revolvedSurfaceTest_scaleObject.CreateRevolvedSurface(polylineEntity, axisPoint, Vector3d.YAxis, Math.PI, 
                        0d, revolvOptionsBuilder.ToRevolveOptions());
                    block.AppendEntity(revolvedSurfaceTest_scaleObject);
                    ta.AddNewlyCreatedDBObject(revolvedSurfaceTest_scaleObject, true);
                    revolvedSurfaceTest_scaleObject.AxisDirection = new Vector3d(0, 2, 0);
                    revolvedSurfaceTest_scaleObject.TransformBy(Matrix3d.Displacement(new Vector3d(0, 80, 0)));
                    revolvedSurfaceTest_scaleObject.Color = Color.FromRgb((byte)0, (byte)250, (byte)00);
                } 
                // Save
                ta.Commit();
                SaveAs(db, string.Format("{0}", filename));
            }
        }
        #endregion RevolvedSurface

        #region ConvertToRegion test
        
       /// <summary>
       /// Converts the surface found by a handle into regions and appends them to the current space
       /// in its own committed transaction. It does nothing when the modeler check fails or the
       /// handle is not in the database.
       /// </summary>
       protected void ConvertToRegion(Teigha.DatabaseServices.Database db, Teigha.DatabaseServices.Handle hand)
       {
            if(TestAux.CheckSpaModeler()) // Is SpaModeler--run this test--else skip. 
            {
                using (Transaction ta = db.TransactionManager.StartTransaction())
                using (BlockTableRecord block = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                {
                    ObjectId id;
                    if (db.TryGetObjectId(hand, out id))
                    {
                        // A cast is used instead of an as-check, so a handle pointing to something
                        // that is not a surface throws here.
                        Surface surf = (Surface)ta.GetObject(id, OpenMode.ForRead);
                        Entity[] entities = surf.ConvertToRegion();
                        // An empty result appends nothing; the transaction is still committed.
                        for (int i = 0, n = entities.Length; i < n; ++i)
                        {
                            block.AppendEntity(entities[i]);
                            ta.AddNewlyCreatedDBObject(entities[i], true);
                        }
                    }
                    // The commit runs whether or not the handle was found.
                    ta.Commit();
                }
            }
       }
        #endregion
    }
}
