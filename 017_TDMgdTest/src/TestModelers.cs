/*
 * Builds a temporary drawing that exercises Solid3d face extrusion and profile extrusion along
 * many kinds of path, then saves it. Solid3d_Extrude opens one transaction and opens model space
 * for writing. When TestAux.CheckSpaModeler() reports true, it creates boxes and circular regions
 * and extrudes them by a height or along lines, polylines, arcs, a circle, ellipse arcs, splines
 * and 2D/3D polylines. Each result gets its own X/Y displacement, so the shapes form a grid. Most
 * new entities are appended to model space and registered with the transaction before it commits.
 * One taper variable is shared by all cases and flipped in sign, so its value at any point depends
 * on the loops that ran before.
 */
using System;
using Teigha.Geometry;
using Teigha.BoundaryRepresentation;
using Teigha.DatabaseServices;

namespace TD_MgdTest
{
  /// <summary>
  /// This class implements modeler tests from ODA Teigha .Net wrappers tests tree
  /// </summary>
  partial class TestModelers: TestCore
  {
    /// <summary>
    /// Builds every case inside a single transaction, commits it, and then saves the database to a
    /// file. The transaction is committed whether or not the modeler check passes, so without that
    /// modeler the saved file has an empty model space.
    /// </summary>
    private void Solid3d_Extrude()
    {
        // The using block disposes the temporary database only after SaveAs has run, because the
        // save call sits inside this block.
        using (Database tempDb = CreateDatabase(true, true))
        {
            var tm = tempDb.TransactionManager;

            using (Transaction tr = tm.StartTransaction())
            {
                // The block table is only read to look up the model-space record id; the record
                // itself must be opened ForWrite because AppendEntity changes it.
                BlockTable bt = (BlockTable)tm.GetObject(tempDb.BlockTableId, OpenMode.ForRead);
                using (BlockTableRecord btr = (BlockTableRecord)tm.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                {
                    // A single-element subentity array is reused by the face-extrusion calls. Its
                    // one entry is overwritten before each loop to pick which box face is
                    // extruded.
                    SubentityId[] ids = new SubentityId[1];
                    ids[0] = new SubentityId(SubentityType.Face, new IntPtr(2));

                    // Starting taper for the height-based box extrusions. Each box flips its sign,
                    // so the four boxes get 0.2, -0.2, 0.2, -0.2.
                    double taper = 0.2;
                    // Every modeling case is skipped unless this check returns true. The
                    // transaction still commits and the file is still saved, just with nothing
                    // added.
                    if (TestAux.CheckSpaModeler())
                    {
                        // Scaling using box
                        for (int i = -2; i < 3; i++)
                        {
                            // Skipping i == 0 leaves i = -2, -1, 1, 2. That gives extrusion
                            // distances -4, -2, 2, 4 and Y offsets -24, -12, 12, 24, so the rows
                            // are 12 units apart around the origin.
                            if (i != 0)
                            {
                                using (Solid3d box = new Solid3d())
                                {
                                    // Every case starts from a fresh 10x10x10 box. With rows
                                    // spaced 12 apart, neighbouring unextruded boxes are separated
                                    // by a 2-unit gap.
                                    box.CreateBox(10, 10, 10);
                                    // here add it before extrude
                                    btr.AppendEntity(box);
                                    // Extrudes the face chosen by ids[0] by a signed distance of
                                    // i*2. A negative distance such as i = -2 gives -4, and a
                                    // nonzero taper angles the side faces.
                                    box.ExtrudeFaces(ids, i * 2, taper);

                                    // change position and add
                                    box.TransformBy(Matrix3d.Displacement(new Vector3d(0, i * 12, 0)));
                                    // Registers the appended box with the transaction, so the
                                    // transaction commits it together with model space.
                                    tm.AddNewlyCreatedDBObject(box, true);

                                    using (MText mt = new MText())
                                    {
                                        // The label text records the actual height and taper used.
                                        // For i = -1 it reads height=-2 and taper=-0.2, and it
                                        // sits 15 units above the box row at the same Y.
                                        mt.Contents = String.Format("solBox ID=2, height={0}, taper={1}", i * 2, taper);
                                        btr.AppendEntity(mt);

                                        mt.TransformBy(Matrix3d.Displacement(new Vector3d(0, i * 12, 15)));
                                        tm.AddNewlyCreatedDBObject(mt, true);
                                    }
                                    // Flips the taper only after the label is written, so each
                                    // label shows the value its own box was extruded with.
                                    taper = -taper;
                                }
                            }
                        }

                        // Extrude face(boxes) along a couple of lines

                        int row;
                        // First path-extrusion pass: row 1 and 2 pick faces 1 and 2, and row*12
                        // gives Y offsets 12 and 24. The loop leaves row at 3, and the next loop
                        // continues from that value.
                        for (row = 1; row < 3; row++)
                        {
                            // The face index follows the row number, so the two boxes in this pass
                            // extrude different faces.
                            ids[0] = new SubentityId(SubentityType.Face, new IntPtr(row));
                            using (Solid3d box = new Solid3d())
                            {
                                using (Line line = new Line(new Point3d(0, 0, 10), new Point3d(2, 0, 15)))
                                {
                                    // One displacement is built and applied to both the box and
                                    // its path line. The pair ends up together at X=20 with the
                                    // path in the same relative place it had during the extrusion.
                                    Matrix3d mat = Matrix3d.Displacement(new Vector3d(20, row * 12, 0));

                                    btr.AppendEntity(line);
                                    box.CreateBox(10, 10, 10);
                                    // here add it before extrude
                                    btr.AppendEntity(box);
                                    box.ExtrudeFacesAlongPath(ids, line);
                                    // change position and add
                                    box.TransformBy(mat);
                                    tm.AddNewlyCreatedDBObject(box, true);
                                    // entity changed because of vertices changed - add it
                                    line.TransformBy(mat);
                                    // The line was appended before it was moved. Registering it
                                    // only now means it is committed at its displaced position
                                    // beside its box.
                                    tm.AddNewlyCreatedDBObject(line, true);
                                }
                            }
                        }

                        // extrude using lines

                        for (int i = 4; i < 7; i += 2, row++)
                        {
                            // The loop header steps i through 4 and 6 and row through 3 and 4 in
                            // lockstep. Faces 4 and 6 are extruded and placed at Y=36 and Y=48.
                            ids[0] = new SubentityId(SubentityType.Face, new IntPtr(i));
                            using (Solid3d box = new Solid3d())
                            {
                                // This path runs in the negative X direction at X 24 to 27, away
                                // from the unmoved box's origin. Later the line is shifted only in
                                // Y, so it keeps its own X coordinates while its box moves by 20
                                // in X.
                                using (Line line = new Line(new Point3d(27, 0, -1), new Point3d(24, 0, 0)))
                                {
                                    btr.AppendEntity(line);
                                    box.CreateBox(10, 10, 10);
                                    // here add it before extrude
                                    btr.AppendEntity(box);
                                    box.ExtrudeFacesAlongPath(ids, line);

                                    // change position and add
                                    box.TransformBy(Matrix3d.Displacement(new Vector3d(20, row * 12, 0)));
                                    tm.AddNewlyCreatedDBObject(box, true);

                                    // entity changed because of vertices changed - add it
                                    line.TransformBy(Matrix3d.Displacement(new Vector3d(0, row * 12, 0)));
                                    // The line was displaced only by row*12 in Y. For row 3 it
                                    // ends up at Y=36 on the same row as its box, with X unchanged
                                    // at 24 to 27.
                                    tm.AddNewlyCreatedDBObject(line, true);
                                }
                            }
                        }

                        // Extrude face(boxes) along a couple of 2d polylines

                        for (row = 1; row < 3; row++)
                        {
                            // Second pass over faces 1 and 2, this time with a two-vertex
                            // lightweight polyline as the path. The loop reassigns row from 1, so
                            // these boxes reuse Y 12 and 24 in a separate column at X=40.
                            ids[0] = new SubentityId(SubentityType.Face, new IntPtr(row));

                            using (Solid3d box = new Solid3d())
                            {
                                using (Polyline pl2d = new Polyline())
                                {
                                    btr.AppendEntity(pl2d);
                                    // Clears the polyline to zero vertices and marks it open, so
                                    // AddVertexAt can insert the two vertices at indices 0 and 1.
                                    pl2d.Reset(false, 0);
                                    pl2d.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
                                    pl2d.AddVertexAt(1, new Point2d(2, 2), 0, 0, 0);
                                    // Rotates the polyline by 1 radian about the X axis through
                                    // the origin. Its straight segment from (0,0) to (2,2) then
                                    // leaves the XY plane, and that tilted segment is the
                                    // extrusion path.
                                    pl2d.TransformBy(Matrix3d.Rotation(1,
                                                                       Vector3d.XAxis,
                                                                       new Point3d(0, 0, 0)));

                                    // The same displacement is applied to the box and to the
                                    // polyline, keeping each path next to the solid it produced.
                                    Matrix3d mat = Matrix3d.Displacement(new Vector3d(40, row * 12, 0));
                                    box.CreateBox(10, 10, 10);
                                    // here add it before extrude
                                    btr.AppendEntity(box);
                                    box.ExtrudeFacesAlongPath(ids, pl2d);

                                    // change positions and add
                                    box.TransformBy(mat);
                                    tm.AddNewlyCreatedDBObject(box, true);

                                    pl2d.TransformBy(mat);
                                    tm.AddNewlyCreatedDBObject(pl2d, true);
                                }
                            }
                        }

                        // extrude using polylines
                        for (int i = 4; i < 7; i += 2, row++)
                        {
                            // Mirrors the earlier line pass with polylines: faces 4 and 6, with
                            // row continuing from 3 to 4. The boxes go to X=40 and Y 36 and 48.
                            ids[0] = new SubentityId(SubentityType.Face, new IntPtr(i));

                            using (Solid3d box = new Solid3d())
                            {
                                using (Polyline pl2d = new Polyline())
                                {

                                    btr.AppendEntity(pl2d);
                                    pl2d.Reset(false, 0);
                                    pl2d.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
                                    pl2d.AddVertexAt(1, new Point2d(2, 2), 0, 0, 0);
                                    pl2d.TransformBy(Matrix3d.Rotation(1,
                                                                       Vector3d.XAxis,
                                                                       new Point3d(0, 0, 0)));

                                    box.CreateBox(10, 10, 10);
                                    // here add it before extrude
                                    btr.AppendEntity(box);

                                    box.ExtrudeFacesAlongPath(ids, pl2d);
                                    // change positions and add
                                    box.TransformBy(Matrix3d.Displacement(new Vector3d(40, row * 12, 0)));
                                    tm.AddNewlyCreatedDBObject(box, true);

                                    // Only the box is moved by 40 in X. The polyline is shifted in
                                    // Y alone, so it is committed at its rotated position near X 0
                                    // to 2 on the box's row.
                                    pl2d.TransformBy(Matrix3d.Displacement(new Vector3d(0, row * 12, 0)));
                                    tm.AddNewlyCreatedDBObject(pl2d, true);
                                }
                            }
                        }

                        // 3d part

                        Circle circle = new Circle(new Point3d(10, 3, 12.5), Vector3d.ZAxis, 1);
                        btr.AppendEntity(circle);
                        tm.AddNewlyCreatedDBObject(circle, true);

                        // Region.CreateFromCurves takes its input as a DBObjectCollection, so the
                        // single circle is wrapped in one.
                        DBObjectCollection dbCollection = new DBObjectCollection();
                        dbCollection.Add(circle);

                        // The returned regions are used only as extrusion profiles. They are never
                        // appended to model space, so only the solids made from them appear in the
                        // drawing.
                        DBObjectCollection regions = Region.CreateFromCurves(dbCollection);

                        // solid3d extrude with and without taper
                        taper = 0.2;
                        // Two straight paths of length 2 along Z, in opposite directions. Only the
                        // second, line, is appended and registered, so axis is never added to the
                        // drawing.
                        using (Line axis = new Line(new Point3d(0, 0, 2), new Point3d(0, 0, 0)))
                        using (Line line = new Line(new Point3d(0, 0, 0), new Point3d(0, 0, 2)))
                        {
                            btr.AppendEntity(line);
                            tm.AddNewlyCreatedDBObject(line, true);

                            for (int i = -2; i < 3; i++)
                            {
                                if (i != 0)
                                {
                                    // Every region gets three solids for each nonzero i: a height
                                    // extrusion at X=-20, a path extrusion along line at X=-40,
                                    // and a path extrusion along axis at X=-50, all on row Y=12*i.
                                    foreach (Region en in regions)
                                    {
                                        using (Solid3d sol = new Solid3d())
                                        {
                                            // Extrudes the region straight by i*2 with the current
                                            // taper. The height runs -4, -2, 2, 4 and the taper
                                            // runs 0.2, -0.2, 0.2, -0.2 across the four rows.
                                            sol.Extrude(en, i * 2, taper);
                                            // here add it before use (some operations doesnot changed data)
                                            btr.AppendEntity(sol);
                                            // The solid is displaced in memory after it has been
                                            // appended and before it is registered, so it is
                                            // committed at X=-20.
                                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(-20, 12 * i, 0)));
                                            tm.AddNewlyCreatedDBObject(sol, true);

                                            using (MText mt = new MText())
                                            {
                                                mt.Contents = String.Format("Extrude height={0}, taper={1}", i * 2, taper);
                                                btr.AppendEntity(mt);

                                                mt.TransformBy(Matrix3d.Displacement(new Vector3d(-10, 12 * i, 15)));
                                                tm.AddNewlyCreatedDBObject(mt, true);
                                            }
                                        }

                                        using (Solid3d sol = new Solid3d())
                                        {
                                            // Sweeps the region along the Z-directed line with the
                                            // same taper. The label below records only the taper,
                                            // because the path length is fixed at 2.
                                            sol.ExtrudeAlongPath(en, line, taper);
                                            // here add to DB
                                            btr.AppendEntity(sol);
                                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(-40, 12 * i, 0)));
                                            tm.AddNewlyCreatedDBObject(sol, true);

                                            using (MText mt = new MText())
                                            {
                                                mt.Contents = String.Format("ExtrudeAlongPath taper={0}", taper);
                                                btr.AppendEntity(mt);

                                                mt.TransformBy(Matrix3d.Displacement(new Vector3d(-30, 12 * i, 15)));
                                                tm.AddNewlyCreatedDBObject(mt, true);
                                            }
                                        }

                                        // simple path
                                        using (Solid3d sol = new Solid3d())
                                        {
                                            // Repeats the sweep along axis, which runs the
                                            // opposite way from line. The two columns at X=-40 and
                                            // X=-50 show the same profile swept in the two
                                            // directions.
                                            sol.ExtrudeAlongPath(en, axis, taper);
                                            // here add to DB
                                            btr.AppendEntity(sol);
                                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(-50, 12 * i, 0)));
                                            tm.AddNewlyCreatedDBObject(sol, true);
                                        }

                                    }
                                    // The taper flips once per i, not once per region, so all
                                    // regions in one row share a taper. After four rows it is back
                                    // at 0.2 for the arc section.
                                    taper = -taper;
                                }
                            }
                        }

                        // arced path
                        using (Arc arc1 = new Arc(new Point3d(0, 0, 2), new Vector3d(1, 0, 0), 3, 0, 0.5))
                        using (Arc arc2 = new Arc(new Point3d(0, 0, 2), new Vector3d(1, 0, 0), 3, -0.5, 0))
                        {
                            // Both arcs are centred at (0,0,2) with normal +X and radius 3. arc1
                            // spans 0 to 0.5 radians and arc2 spans -0.5 to 0, so they are the two
                            // short arcs on either side of angle 0.
                            btr.AppendEntity(arc1);
                            tm.AddNewlyCreatedDBObject(arc1, true);

                            btr.AppendEntity(arc2);
                            tm.AddNewlyCreatedDBObject(arc2, true);

                            // Each row holds a sweep along arc1 at X=-60 and along arc2 at X=-70.
                            // Unlike the previous section, the taper is flipped inside the region
                            // loop.
                            for (int i = -2; i < 3; i++)
                            {
                                if (i != 0)
                                {
                                    foreach (Region en in regions)
                                    {
                                        using (Solid3d sol = new Solid3d())
                                        {
                                            // Sweeps along arc1 with the taper coming in from the
                                            // previous section. That value is 0.2 on the first
                                            // pass, because four sign flips there cancel out.
                                            sol.ExtrudeAlongPath(en, arc1, taper);
                                            btr.AppendEntity(sol);
                                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(-60, 12 * i, 0)));
                                            tm.AddNewlyCreatedDBObject(sol, true);

                                            using (MText mt = new MText())
                                            {
                                                mt.Contents = String.Format("ExtrudeAlongPath taper={0}", taper);
                                                btr.AppendEntity(mt);

                                                mt.TransformBy(Matrix3d.Displacement(new Vector3d(-50, 12 * i, 15)));
                                                tm.AddNewlyCreatedDBObject(mt, true);
                                            }
                                        }

                                        using (Solid3d sol = new Solid3d())
                                        {
                                            sol.ExtrudeAlongPath(en, arc2, taper);
                                            btr.AppendEntity(sol);
                                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(-70, 12 * i, 0)));
                                            tm.AddNewlyCreatedDBObject(sol, true);

                                        }
                                        // Flipping per region gives 4 times the region count in
                                        // flips, which is always even. The taper is therefore 0.2
                                        // again once the arc loop ends.
                                        taper = -taper;
                                    }
                                }
                            }

                            // The arcs are moved in X after the sweeps that used them, so the
                            // committed path curves sit apart from the origin-based geometry. arc1
                            // moves by -50 and arc2 by -60.
                            arc1.TransformBy(Matrix3d.Displacement(new Vector3d(-50, 0, 0)));
                            arc2.TransformBy(Matrix3d.Displacement(new Vector3d(-60, 0, 0)));
                        }

                        // closed path with self intersections

                        using (Circle path = new Circle(new Point3d(0, 0, 2), new Vector3d(1, 0, 0), 5))
                        {
                            // The closed circular path, radius 5 around (0,0,2) with normal +X, is
                            // registered before use. It is then moved to X=-70 after the sweep.
                            btr.AppendEntity(path);
                            tm.AddNewlyCreatedDBObject(path, true);

                            foreach (Region en in regions)
                            {
                                using (Solid3d sol = new Solid3d())
                                {
                                    // One sweep per region along the closed circle, using taper
                                    // 0.2 left over from the arc section. The result is placed on
                                    // the single row Y=12 at X=-80.
                                    sol.ExtrudeAlongPath(en, path, taper);
                                    btr.AppendEntity(sol);
                                    sol.TransformBy(Matrix3d.Displacement(new Vector3d(-80, 12, 0)));
                                    tm.AddNewlyCreatedDBObject(sol, true);
                                }
                            }
                            // Moves the path only after the extrusion has consumed it, so the
                            // sweep used the circle at its original position.
                            path.TransformBy(Matrix3d.Displacement(new Vector3d(-70, 0, 0)));
                        }

                        // Non - Planar path
                        taper = 0.1;
                        // Both ellipses share a centre, a normal of -X, a major axis of length 4
                        // along -Z and a radius ratio of 1, so each is a circular arc of radius 4.
                        // startEl spans parameters 0 to 1 and endEl spans -1 to 0.
                        using (Ellipse startEl = new Ellipse(new Point3d(0, 2, 0),
                                                             new Vector3d(-1, 0, 0),
                                                             new Vector3d(0, 0, -4),
                                                             1, 0, 1))
                        using (Ellipse endEl = new Ellipse(new Point3d(0, 2, 0),
                                                           new Vector3d(-1, 0, 0),
                                                           new Vector3d(0, 0, -4),
                                                           1, -1, 0))
                        {

                            // Both ellipse paths are appended and registered before the loop, so
                            // they are committed alongside the solids swept along them.
                            btr.AppendEntity(startEl);
                            tm.AddNewlyCreatedDBObject(startEl, true);

                            btr.AppendEntity(endEl);
                            tm.AddNewlyCreatedDBObject(endEl, true);

                            for (int i = -2; i < 3; i++)
                            {
                                if (i != 0)
                                {
                                    foreach (Region en in regions)
                                    {
                                        using (Solid3d sol = new Solid3d())
                                        {
                                            // Sweeps along startEl into column X=-90 and then
                                            // along endEl into column X=-100. Taper starts at 0.1,
                                            // and one flip per i gives 0.1, -0.1, 0.1, -0.1 down
                                            // the rows.
                                            sol.ExtrudeAlongPath(en, startEl, taper);
                                            btr.AppendEntity(sol);
                                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(-90, 12 * i, 0)));
                                            tm.AddNewlyCreatedDBObject(sol, true);
                                        }

                                        using (Solid3d sol = new Solid3d())
                                        {
                                            sol.ExtrudeAlongPath(en, endEl, taper);
                                            btr.AppendEntity(sol);
                                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(-100, 12 * i, 0)));
                                            tm.AddNewlyCreatedDBObject(sol, true);
                                        }

                                    }
                                    // Four flips return the taper to 0.1 before the spline section
                                    // reassigns it.
                                    taper = -taper;
                                }
                            }
                            // Moves each ellipse to sit near its own solid column after sweeping:
                            // endEl to -90 and startEl to -80.
                            endEl.TransformBy(Matrix3d.Displacement(new Vector3d(-90, 0, 0)));
                            startEl.TransformBy(Matrix3d.Displacement(new Vector3d(-80, 0, 0)));
                        }

                        // extrude w/wo taper along enter and exit angles not tangent to source entity
                        taper = 0.03;
                        // Five fit points in the X=0 plane from Z=-10 to Z=10, bending to Y=+3 and
                        // then Y=-3. This gives an S-shaped path whose ends are not tangent to the
                        // profile's plane.
                        using (Point3dCollection pointCol = new Point3dCollection())
                        {
                            pointCol.Add(new Point3d(0, 0, -10));
                            pointCol.Add(new Point3d(0, 3, -5));
                            pointCol.Add(new Point3d(0, 0, 0));
                            pointCol.Add(new Point3d(0, -3, 5));
                            pointCol.Add(new Point3d(0, 0, 10));

                            // Both splines are built from the same fit points with degree 3 and
                            // fit tolerance 0.1. The only difference comes from the reversal that
                            // follows.
                            using (Spline spStart = new Spline(pointCol, 3, 0.1))
                            using (Spline spEnd = new Spline(pointCol, 3, 0.1))
                            {
                                // Reversing spEnd makes it start where spStart ends, so it traces
                                // the same curve in the opposite direction.
                                spEnd.ReverseCurve();

                                btr.AppendEntity(spStart);
                                tm.AddNewlyCreatedDBObject(spStart, true);

                                btr.AppendEntity(spEnd);
                                tm.AddNewlyCreatedDBObject(spEnd, true);

                                for (int i = -2; i < 3; i++)
                                {
                                    if (i != 0)
                                    {
                                        foreach (Region en in regions)
                                        {
                                            using (Solid3d sol = new Solid3d())
                                            {
                                                // Both solids in a row are swept along spStart with
                                                // the same taper and are placed at X=-110 and
                                                // X=-120. The taper starts at 0.03 and flips once
                                                // per row.
                                                sol.ExtrudeAlongPath(en, spStart, taper);
                                                btr.AppendEntity(sol);
                                                sol.TransformBy(Matrix3d.Displacement(new Vector3d(-110, 12 * i, 0)));
                                                tm.AddNewlyCreatedDBObject(sol, true);
                                            }

                                            using (Solid3d sol = new Solid3d())
                                            {
                                                // This second sweep also uses spStart, not spEnd, so
                                                // the X=-120 column repeats the X=-110 column's
                                                // geometry at a new position.
                                                sol.ExtrudeAlongPath(en, spStart, taper);
                                                btr.AppendEntity(sol);
                                                sol.TransformBy(Matrix3d.Displacement(new Vector3d(-120, 12 * i, 0)));
                                                tm.AddNewlyCreatedDBObject(sol, true);
                                            }
                                        }
                                        // Four row flips bring the taper back to 0.03, and the 2D
                                        // polyline section starts from that value.
                                        taper = -taper;
                                    }
                                }

                                // The splines are moved to X offsets -110 and -100 after their
                                // sweeps, placing the committed paths beside the solid columns.
                                spEnd.TransformBy(Matrix3d.Displacement(new Vector3d(-110, 0, 0)));
                                spStart.TransformBy(Matrix3d.Displacement(new Vector3d(-100, 0, 0)));
                            }
                        }

                        // A second unit circle at the same centre, with normal -X instead of +Z.
                        // Its region is the profile for the 2D and 3D polyline sweeps.
                        Circle circle2 = new Circle(new Point3d(10, 3, 12.5), -Vector3d.XAxis, 1);
                        btr.AppendEntity(circle2);
                        tm.AddNewlyCreatedDBObject(circle2, true);

                        DBObjectCollection dbCollection2 = new DBObjectCollection();
                        dbCollection2.Add(circle2);

                        // newRegions replaces regions for the remaining sweeps. Like the first
                        // set, these regions are never appended to model space.
                        DBObjectCollection newRegions = Region.CreateFromCurves(dbCollection2);

                        // Three coplanar vertices at Z=0 form an open, bent path. The zero-filled
                        // bulge collection supplies one bulge per vertex, so every segment stays
                        // straight.
                        using (Point3dCollection pointCollec1 = new Point3dCollection())
                        {
                            pointCollec1.Add(new Point3d(0, 0, 0));
                            pointCollec1.Add(new Point3d(3, 1, 0));
                            pointCollec1.Add(new Point3d(6, 1, 0));

                            // One zero bulge per vertex keeps the bulge count equal to the three
                            // points passed to the constructor.
                            DoubleCollection bulges = new DoubleCollection();
                            bulges.Add(0);
                            bulges.Add(0);
                            bulges.Add(0);

                            // Casting i from 0 to 3 to Poly2dType builds one polyline for each of
                            // the first four enum values. Each variant gets its own column.
                            for (int i = 0; i < 4; i++)
                            {
                                // The arguments give elevation 0, an open polyline, zero start and
                                // end widths, and the all-zero bulges.
                                using (Polyline2d p2d = new Polyline2d((Poly2dType)i, pointCollec1, 0, false, 0, 0, bulges))
                                {
                                    btr.AppendEntity(p2d);
                                    tm.AddNewlyCreatedDBObject(p2d, true);

                                    // Each polyline type gets four rows, j = -2, -1, 1, 2, at
                                    // Y=12*j. The taper flips once per row, so every type starts
                                    // with 0.03.
                                    for (int j = -2; j < 3; j++)
                                    {
                                        if (j != 0)
                                        {
                                            foreach (Region en in newRegions)
                                            {
                                                using (Solid3d sol = new Solid3d())
                                                {
                                                    sol.ExtrudeAlongPath(en, p2d, taper);
                                                    btr.AppendEntity(sol);
                                                    // Columns step 10 units per polyline type. For i = 0
                                                    // through 3 the solids land at X = -130, -140, -150
                                                    // and -160.
                                                    sol.TransformBy(Matrix3d.Displacement(new Vector3d(-130 - i * 10, 12 * j, 0)));
                                                    tm.AddNewlyCreatedDBObject(sol, true);
                                                }
                                            }
                                            // Four flips per polyline leave the taper at 0.03 each
                                            // time the next polyline type starts.
                                            taper = -taper;
                                        }
                                    }
                                    // Each path is moved 5 units to the right of its solid column;
                                    // for i = 2 that is -130 - 20 + 5 = -145. This happens after
                                    // all its sweeps, so the sweeps used the unmoved vertices.
                                    p2d.TransformBy(Matrix3d.Displacement(new Vector3d(-130 - i * 10 + 5, 0, 0)));
                                }
                            }
                        }

                        // This path also rises in Z (0, 1, 2), so the three vertices are not
                        // coplanar with the XY plane as the 2D case's are.
                        using (Point3dCollection pointCollec2 = new Point3dCollection())

                        {
                            pointCollec2.Add(new Point3d(0, 0, 0));
                            pointCollec2.Add(new Point3d(3, 1, 1));
                            pointCollec2.Add(new Point3d(6, 1, 2));

                            // Casting i from 0 to 2 to Poly3dType covers the first three enum
                            // values, one open 3D polyline each.
                            for (int i = 0; i < 3; i++)
                            {
                                // The false argument makes the polyline open, so the sweep runs
                                // from the first vertex to the last.
                                using (Polyline3d p3d = new Polyline3d((Poly3dType)i, pointCollec2, false))
                                {
                                    btr.AppendEntity(p3d);
                                    tm.AddNewlyCreatedDBObject(p3d, true);

                                    for (int j = -2; j < 3; j++)
                                    {
                                        if (j != 0)
                                        {
                                            foreach (Region en in newRegions)
                                            {
                                                using (Solid3d sol = new Solid3d())
                                                {
                                                    sol.ExtrudeAlongPath(en, p3d, taper);
                                                    btr.AppendEntity(sol);
                                                    // Columns step 10 per type starting at -170, so the
                                                    // three types occupy X = -170, -180 and -190.
                                                    sol.TransformBy(Matrix3d.Displacement(new Vector3d(-170 - i * 10, 12 * j, 0)));
                                                    tm.AddNewlyCreatedDBObject(sol, true);
                                                }
                                            }
                                            // As with the 2D polylines, four flips per type bring
                                            // the taper back to its starting sign before the next
                                            // type.
                                            taper = -taper;
                                        }
                                    }

                                    // Offsets each 3D path 5 units to the right of its column, for
                                    // example -165 for i = 0. This happens after its sweeps have
                                    // run.
                                    p3d.TransformBy(Matrix3d.Displacement(new Vector3d(-170 - i * 10 + 5, 0, 0)));
                                }
                            }
                        }
                    }
                }
                // Commits every entity registered with AddNewlyCreatedDBObject. The skipped branch
                // commits an unchanged model space.
                tr.Commit();
            }
            // Saves only after the transaction has committed and closed, so the file contains the
            // committed entities. The format string has no placeholders and passes through
            // unchanged.
            SaveAs(tempDb, String.Format("solid3dExtrudeTestFile_"));
        }
    }
  }
}
