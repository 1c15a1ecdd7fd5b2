/*
 * Builds small drawings that exercise the shape, lightweight polyline, 3D polyline and 2D polyline
 * entity APIs, checks expected values with Assert and writes property values with WriteLine. Each
 * test creates a database, opens the current space for write inside a transaction, and appends new
 * entities with AppendEntity followed by AddNewlyCreatedDBObject before committing, so the objects
 * end up in the saved file. The Polyline3d test also saves its drawing, reads it back into a
 * second database and edits it there. collectionForPolyline, createBlockPoly3d and
 * printPolyline3dParams are shared helpers for the 3D polyline tests.
 */
using System.IO;






using System.Drawing;

using Teigha.DatabaseServices;

using Teigha.LayerManager;

using Teigha.Runtime;




using Teigha.Geometry;

using Teigha.GraphicsInterface;


using Teigha.Colors;



using System.Windows.Forms;
using Polyline = Teigha.DatabaseServices.Polyline;




namespace TD_MgdTest
{
    partial class Test : TestCore
    {

        private void ShapeTest()
        {


            Database dwg = CreateDatabase(true, true);
            TransactionManager tm = dwg.TransactionManager;

            using (Transaction transaction = tm.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)dwg.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                using (space)
                {
              
                    // The first shape is appended and registered with the transaction before its
                    // properties are set, so every setter below runs on a database-resident
                    // entity.
                    Shape shape = new Shape();
                    space.AppendEntity(shape);
                    tm.AddNewlyCreatedDBObject(shape, true);
                    shape.Position = new Point3d(4, 5, 6);
                    shape.Size = 7;
                    shape.Rotation = 15;
                    shape.WidthFactor = 2;
                    shape.Thickness = 3;

                    // The style is created in this same database by addStyle, and its ObjectId
                    // becomes the shape's style.
                    shape.StyleId = addStyle(dwg, "QualenixShxStyle", 0, 1, 0.2, 0, "txt", false, "", false, false, 0, 0);
                    WriteLine("Shape.StyleId = {0}", shape.StyleId);

                    shape.ShapeNumber = 2;
                    WriteLine("Shape.ShapeNumber = {0}", shape.ShapeNumber);
                    WriteLine("Shape.Position = {0}", shape.Position.ToString());
                    WriteLine("Shape.Size = {0}", shape.Size);
                    WriteLine("Shape.Rotation = {0}", shape.Rotation);
                    WriteLine("Shape.WidthFactor = {0}", shape.WidthFactor);
                    WriteLine("Shape.Thickness = {0}", shape.Thickness);
                    WriteLine("Shape.Name = {0}", shape.Name);
                    // The second shape is built with the same position, size 7, rotation 15 and
                    // width factor 2 through the constructor, so the asserts below compare it with
                    // the first shape, which got those values through setters.
                    Shape shape2 = new Shape(new Point3d(4, 5, 6), 7, 15.0, 2);
                    space.AppendEntity(shape2);
                    tm.AddNewlyCreatedDBObject(shape2, true);
                    Assert(shape.Rotation == shape2.Rotation, string.Format("Shape.Rotation = {0}, Shape2.Rotation = {1}", shape.Rotation, shape2.Rotation));
                    Assert(shape.WidthFactor == shape2.WidthFactor);
                    Assert(shape.Position == shape2.Position);
                    Assert(shape.ShapeIndex == shape.StyleId);
                    shape.Normal = new Vector3d(1, 2, 3);
                    // Both shapes are already owned by the transaction, so disposing the managed
                    // wrappers here comes before Commit.
                    shape.Dispose();
                    shape2.Dispose();
                }

                transaction.Commit();
            }

            // SaveAs receives only a file name prefix.
            SaveAs(dwg, string.Format("ShapeTest_"));
        }
        #region "Polyline"


        private void PolylineTest()
        {
            using (Database dwg = CreateDatabase(true, true))
            {
                using (Transaction tr = dwg.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(dwg.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        // Vertices (0,-1), (0,11), (20,11) and (20,-1) make a 20 by 12 rectangle
                        // that is still open, so Length is 12 + 20 + 12 = 44 and the distance at
                        // EndParam gives the same 44.
                        using (Polyline pl = new Polyline(4))
                        {
                            Point2d pt = new Point2d(20, 11);
                            Point3d pt3d = new Point3d(20, 11, 10);
                            pl.AddVertexAt(0, new Point2d(0, -1), 0, 0, 0);
                            pl.AddVertexAt(1, new Point2d(0, 11), 0, 0, 0);
                            pl.AddVertexAt(2, new Point2d(20, 11), 0, 0, 0);
                            pl.AddVertexAt(3, new Point2d(20, -1), 0, 0, 0);
                            double l = pl.Length;

                            double endParam = pl.EndParam;
                            double l2 = pl.GetDistanceAtParameter(endParam);

                            // Closing and raising the elevation to 10 is why GetPoint3dAt(2)
                            // equals (20,11,10) while GetPoint2dAt(2) stays (20,11).
                            pl.Closed = true;
                            pl.Elevation = 10;
                            Assert(pl.Closed);
                            Assert(10 == pl.Elevation);
                            Assert(pl.GetStartWidthAt(0) == pl.GetStartWidthAt(1));
                            Assert(pl.GetPoint2dAt(2) == pt);
                            Assert(pl.GetPoint3dAt(2) == pt3d);
                            // After vertex 0 is removed, three vertices remain: (0,11), (20,11)
                            // and (20,-1). Because the polyline is closed, segment 2 runs from
                            // (20,-1) back to (0,11).
                            pl.RemoveVertexAt(0);
                            Assert(!pl.HasBulges);
                            Assert(!pl.HasWidth);
                            Assert(pl.IsOnlyLines);
                            Assert(pl.Closed);
                            Assert(!pl.Plinegen);
                            Assert(3 == pl.NumberOfVertices);
                            Assert(0 == pl.ConstantWidth);
                            Assert(0 == pl.Thickness);
                            Assert(Vector3d.ZAxis == pl.Normal);

                            LineSegment2d linesegment2d = pl.GetLineSegment2dAt(2);
                            LineSegment3d linesegment3d = pl.GetLineSegmentAt(2);

                            // Bulge and width edits come after the asserts on HasBulges, HasWidth
                            // and IsOnlyLines, which expect a polyline made only of lines with no
                            // bulge or width.
                            pl.SetBulgeAt(1, 0.5);

                            double bulge = pl.GetBulgeAt(1);
                            Assert(0.5 == bulge);

                            pl.SetEndWidthAt(2, 1.5);
                            double endW = pl.GetEndWidthAt(2);
                            Assert(1.5 == endW);

                            SegmentType st = pl.GetSegmentType(1);

                            pl.SetStartWidthAt(2, 0.5);
                            double startW = pl.GetStartWidthAt(2);
                            Assert(0.5 == startW);


                            // The polyline is appended only after all edits, so it is saved with
                            // the bulge at vertex 1 and widths 0.5 and 1.5 at vertex 2.
                            btr.AppendEntity(pl);
                            tr.AddNewlyCreatedDBObject(pl, true);

                        }

                        using (Polyline pl = new Polyline())
                        {
                            // Vertex 0 gets start and end widths of 1. IsOnlyLines stays false
                            // until both widths are 0, so it turns true only after the second
                            // width is cleared.
                            pl.AddVertexAt(0, new Point2d(0, 2), 0, 1, 1);
                            pl.AddVertexAt(1, new Point2d(5, 2), 0, 0, 0);
                            pl.AddVertexAt(2, new Point2d(7, 0), 0, 0, 0);
                            Assert(!pl.IsOnlyLines);

                            pl.SetStartWidthAt(0, 0);
                            Assert(!pl.IsOnlyLines);

                            pl.SetEndWidthAt(0, 0);
                            Assert(pl.IsOnlyLines);

                            // The end width goes back to 1 before the polyline is appended, so the
                            // stored entity has a tapered first segment.
                            pl.SetEndWidthAt(0, 1);
                            btr.AppendEntity(pl);
                            tr.AddNewlyCreatedDBObject(pl, true);

                            // The appended polyline is converted to a Polyline2d, and that result
                            // is fed back into a fresh Polyline through ConvertFrom.
                            Polyline2d pl2d = pl.ConvertTo(false);

                            using (Polyline pl3 = new Polyline())
                                pl3.ConvertFrom(pl2d, false);
                        }

                        using (Polyline pl = new Polyline())
                        {
                            pl.AddVertexAt(0, new Point2d(30, 22), 0, 1, 1);
                            pl.AddVertexAt(1, new Point2d(35, 22), 0, 0, 0);
                            pl.AddVertexAt(2, new Point2d(37, 20), 0, 0, 0);

                            // The memory and Reset calls run on a three-vertex polyline before it
                            // is appended. OnSegmentAt is then called with segment index 2 and the
                            // last vertex point.
                            pl.MaximizeMemory();
                            pl.MinimizeMemory();
                            pl.Reset(true, 2);
                            btr.AppendEntity(pl);
                            tr.AddNewlyCreatedDBObject(pl, true);

                            pl.OnSegmentAt(2, new Point2d(37, 20), 1);
                        }
                    }
                    tr.Commit();

                }

                // The outer using disposes the database after it is saved.
                SaveAs(dwg, string.Format("PolylineTestFile_"));
            }
        }

        #endregion

        #region "Polyline3d"

        /// <summary>
        /// Adds three vertices to a polyline that must already be in the database, because the
        /// vertices are appended as owned subentities. It then straightens it and closes it. The
        /// vertex wrappers are disposed after appending.
        /// </summary>
        private void Polyline3dInit(Polyline3d polyline)
        {
            PolylineVertex3d vert1 = new PolylineVertex3d(new Point3d(0, 0, 0));
            PolylineVertex3d vert2 = new PolylineVertex3d();
            vert2.Position = new Point3d(16.1, 5.0, 13.5);
            PolylineVertex3d vert3 = new PolylineVertex3d(new Point3d(50.0, 47.0, 90));

            polyline.InsertVertexAt(new ObjectId(), vert1);  // to begin 
            polyline.AppendVertex(vert2);
            polyline.AppendVertex(vert3);

            Point3d pt3d = vert2.Position;
            Vertex3dType vType = vert2.VertexType;

            // Straighten is called after all vertices exist, so it acts on the full three-vertex
            // polyline.
            polyline.Straighten();
            polyline.Closed = true;

            vert1.Dispose();
            vert2.Dispose();
            vert3.Dispose();
        }

        /// <summary>
        /// Gives twelve points at Z = 0, shifted by 100 * i along X so each polyline type gets its
        /// own column. For example, i = 1 moves the first point to (180,18,0) and the third point
        /// to (100,15,0).
        /// </summary>
        private Point3dCollection collectionForPolyline(int i)
        {//i is a polyline type

            // fill coordinates
            Point3d[] pts = new Point3d[] 
            { 
                new Point3d(80 + 100*i, 18, 0.0), 
                new Point3d( 30 + 100*i, 0, 0.0), 
                new Point3d(100*i, 15, 0.0), 
                new Point3d( 35 + 100 * i, 40, 0.0), 
                new Point3d( 65 + 100 * i, 30, 0.0), 
                new Point3d( 30 + 100*i, 10, 0.0), 
                new Point3d( 5 + 100*i, 35, 0.0), 
                new Point3d( 40 + 100*i, 55, 0.0), 
                new Point3d( 70 + 100*i, 45, 0.0), 
                new Point3d( 35 + 100 * i, 25, 0.0), 
                new Point3d( 7 + 100*i,  55, 0.0), 
                new Point3d( 36 + 100*i, 75, 0.0), 
            };

            return new Point3dCollection(pts);
        }

        /// <summary>
        /// Writes the curve queries for a 3D polyline that is already in the database. Its vertices
        /// are opened through the ObjectIds of the polyline's enumerator.
        /// </summary>
        private void printPolyline3dParams(Polyline3d plLine)
        {
            WriteLine("Polyline3d.Area = {0}", plLine.Area);

            double endParam = plLine.EndParam;
            WriteLine("Polyline3d.EndParam = {0}", endParam);

            double distEnd = plLine.GetDistanceAtParameter(endParam);
            WriteLine("Polyline3d.GetDistanceAtParameter(endParam) = {0}", distEnd);

            double dist = plLine.GetDistanceAtParameter(endParam - 1);
            WriteLine("Polyline3d.GetDistanceAtParameter({1}) = {0}", dist, endParam - 1);

            // Asking for the parameter at the full length distEnd should give EndParam back, which
            // gives a round-trip check on the printed values.
            double parameter = plLine.GetParameterAtDistance(distEnd);
            WriteLine("Polyline3d.GetParameterAtDistance(distEnd) = {0}", parameter);
            WriteLine("Polyline3d.GetParameterAtDistance(100) = {0}", plLine.GetParameterAtDistance(100));
            WriteLine("Polyline3d.GetParameterAtDistance(200) = {0}", plLine.GetParameterAtDistance(200));

            Point3d pt;
            foreach (ObjectId poly2id in plLine)
            using (DBObject dbo = poly2id.GetObject(OpenMode.ForRead))
            {
                if (dbo is PolylineVertex3d)
                {
                    PolylineVertex3d pVert = (PolylineVertex3d)dbo;

                    // Only vertices that are not control vertices are mapped to a parameter and
                    // back to a point.
                    if (Vertex3dType.ControlVertex != pVert.VertexType)
                    {
                        parameter = plLine.GetParameterAtPoint(pVert.Position);
                        WriteLine("Polyline3d.GetParameterAtPoint({0}) = {1}", pVert.Position.ToString(), parameter);

                        pt = plLine.GetPointAtParameter(parameter);
                        WriteLine("Polyline3d.GetPointAtParameter({0}) = {1}", parameter, pt.ToString());

                        // The vertex that sits at EndParam has no following segment, so the
                        // half-step lookup is skipped for it.
                        if (endParam == parameter)
                        {
                            endParam = parameter;
                            continue;
                        }

                        pt = plLine.GetPointAtParameter(parameter + 0.5); // In the case of a closed polyline, parameter > endParam is possible.
                        WriteLine("Polyline3d.GetPointAtParameter({0}) = {1}", parameter + 0.5, pt.ToString());

                    }
                }
            }
        }

        /// <summary>
        /// Builds one 3D polyline in its own transaction, nested inside the caller's. The cast
        /// (Poly3dType)i picks the type, and only i = 0 is closed. The entity is appended, its
        /// parameters are printed, the transaction is committed, and its ObjectId is returned.
        /// </summary>
        private ObjectId Polyline3d_test1(int i, BlockTableRecord btr)
        {
            TransactionManager tm = btr.Database.TransactionManager;
            using (Transaction transaction = tm.StartTransaction())
            {

                Point3dCollection points = collectionForPolyline(i);
                bool isClosed = (0 == i);
                using (Polyline3d plLine = new Polyline3d((Poly3dType)i, points, isClosed))
                {
                    Assert(plLine != null);
                    Assert(plLine.Closed == isClosed);
                    btr.AppendEntity(plLine);
                    tm.AddNewlyCreatedDBObject(plLine, true);
                    // The parameters are printed after AddNewlyCreatedDBObject, so the vertex
                    // ObjectIds that printPolyline3dParams enumerates are already in the database.
                    printPolyline3dParams(plLine);

                    transaction.Commit();
                    return plLine.ObjectId;
                }
            }
        }

        /// <summary>
        /// Adds a simple, a cubic-spline and a quadratic-spline closed 3D polyline from the same
        /// points. They are moved to X offsets 0, 30 and 60 on row Y = YAxis. The transaction
        /// manager comes from the block's database, so the caller's open transaction receives the
        /// new objects.
        /// </summary>
        private void createBlockPoly3d(BlockTableRecord btr, int YAxis, Point3dCollection ptColl)
        {
            TransactionManager tm = btr.Database.TransactionManager;

            using (Polyline3d poly0 = new Polyline3d(Poly3dType.SimplePoly, ptColl, true))
            {
                // This one is displaced before it is appended, while the other two are displaced
                // after they are registered. Either way, each ends up translated by the given
                // vector.
                poly0.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, (double)YAxis, 0.0)));
                btr.AppendEntity(poly0);
                tm.AddNewlyCreatedDBObject(poly0, true);
            }
            using (Polyline3d poly1 = new Polyline3d(Poly3dType.CubicSplinePoly, ptColl, true))
            {
                btr.AppendEntity(poly1);
                tm.AddNewlyCreatedDBObject(poly1, true);
                poly1.TransformBy(Matrix3d.Displacement(new Vector3d(30.0, (double)YAxis, 0.0)));
            }
            using (Polyline3d poly2 = new Polyline3d(Poly3dType.QuadSplinePoly, ptColl, true))
            {
                btr.AppendEntity(poly2);
                tm.AddNewlyCreatedDBObject(poly2, true);
                poly2.TransformBy(Matrix3d.Displacement(new Vector3d(60.0, (double)YAxis, 0.0)));
            }

        }

        private void Polyline3dTest()
        {

            Database dwg = CreateDatabase(true, true);

            TransactionManager tm = dwg.TransactionManager;

            using (Transaction transaction = tm.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)dwg.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                using (space)
                {
                    // For i from 0 to 2, the three polyline types each get their own column,
                    // shifted by 100 along X.
                    for (int i = 0; i < 3; i++)
                        Polyline3d_test1(i, space);

                    Vector3d vect = new Vector3d(-0.4, 0.0, 3.0);
                    // The empty polyline must be appended before Polyline3dInit, which adds
                    // vertices to it.
                    Polyline3d polyline = new Polyline3d();
                    space.AppendEntity(polyline);
                    tm.AddNewlyCreatedDBObject(polyline, true);
                    Polyline3dInit(polyline);

                    foreach (ObjectId vertid in polyline)
                    {
                        DBObject dbo = tm.GetObject(vertid, OpenMode.ForRead);
                        if (dbo is PolylineVertex3d)
                        {
                            PolylineVertex3d vert = (PolylineVertex3d)dbo;
                            WriteLine("polyline.PolyType = {0}", vert.Position.ToString());
                        }
                        dbo.Dispose();
                    }

                    printPolyline3dParams(polyline);
                    PrintAllProps(polyline, true);

                    // The same point collection grows from three to four to five points between
                    // calls. This gives rows at Y 120, 150 and 190 with more vertices on each row.
                    Point3dCollection ptColl = new Point3dCollection(new[] { new Point3d(0, 0, 0),
                                                                             new Point3d(10, 10, 0),
                                                                             new Point3d(20, 0, 0),
                    
                    });

                    createBlockPoly3d(space, 120, ptColl);
                    ptColl.Add(new Point3d(30, 10, 0));
                    createBlockPoly3d(space, 150, ptColl);
                    ptColl.Add(new Point3d(40, 0, 0));
                    createBlockPoly3d(space, 190, ptColl);

                    // Free up memory
                    polyline.Dispose();

                }
                transaction.Commit();
            }

            // The drawing is saved under a fixed name so the code below can find it and read it
            // back.
            dwg.SaveAs(TestAux.OutputDirectory + "Polyline3d_test.dwg", DwgVersion.AC1032);
            dwg.Dispose();



            // Reopening checks that the saved file loads and that its 3D polylines can still be
            // edited after reading.
            if (File.Exists(TestAux.OutputDirectory + "Polyline3d_test.dwg"))
            {
                Database dwg1 = CreateDatabase(false, false);

                dwg1.ReadDwgFile(TestAux.OutputDirectory + "Polyline3d_test.dwg", FileShare.ReadWrite, true, "");
                tm = dwg1.TransactionManager;

                #region Add 

                using (Transaction transaction = tm.StartTransaction())
                {
                    using (BlockTable btable = (BlockTable)tm.GetObject(dwg1.BlockTableId, OpenMode.ForRead, false))
                    using (BlockTableRecord btr = (BlockTableRecord)tm.GetObject(btable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                    {
                        // Only the first Polyline3d met in model space is converted and refit,
                        // because break leaves the loop after it.
                        foreach (ObjectId eid in btr)
                        using (Entity ent = (Entity)tm.GetObject(eid, OpenMode.ForWrite))
                        {
                            if (ent is Polyline3d)
                            {
                                Polyline3d pl = (Polyline3d)ent;

                                pl.ConvertToPolyType(Poly3dType.CubicSplinePoly);

                                Assert(Poly3dType.CubicSplinePoly == pl.PolyType);

                                // Fitting is called twice, first with a quadratic type and segment
                                // count 2, then with the default overload, on the same entity.
                                pl.SplineFit(Poly3dType.QuadSplinePoly, 2);
                                pl.SplineFit();

                                break;

                            } //if (ent is Polyline3d)..
                        } //foreach/using
                    } //using
                    transaction.Commit();
                }

                SaveAs(dwg1, string.Format("Polyline3d_test_mod_"));

                #endregion

                // The intermediate file is removed only when the shared test setting asks for it.
                // The modified copy from SaveAs is kept.
                if (TestAux.isDeleteSaveFiles)
                {
                    // Delete the file with test results
                    File.Delete(TestAux.OutputDirectory + "Polyline3d_test.dwg");
                }
            }

        }

        #endregion

        #region "ObjectIterator"
        /// <summary>
        /// Enumerates a closed three-point 3D polyline twice: once as plain objects before it is in
        /// the database, and once as ObjectIds opened through the transaction after it is appended.
        /// The database is disposed without being saved.
        /// </summary>
        void ObjectIteratorTest()
        {
            Database dwg = CreateDatabase(true, true);
            TransactionManager tm = dwg.TransactionManager;

            using (Transaction transaction = tm.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)dwg.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                using (space)
                {

                    Point3dCollection ptColl = new Point3dCollection(new[] { new Point3d(0, 0, 0),
                                                                             new Point3d(10, 10, 0),
                                                                             new Point3d(20, 0, 0),
                    });
                    using (Polyline3d polyline3d = new Polyline3d(Poly3dType.SimplePoly, ptColl, true))
                    {
                        // Before AppendEntity, the enumeration yields objects and not ObjectIds.
                        // The type check keeps the cast to PolylineVertex3d from throwing on other
                        // items.
                        foreach (object obj in polyline3d)
                        {
                            if (obj is PolylineVertex3d)
                            {
                                PolylineVertex3d vert = (PolylineVertex3d)obj;
                                WriteLine("polyline.PolyType = {0}", vert.Position.ToString());
                            }
                        }

                        space.AppendEntity(polyline3d);
                        tm.AddNewlyCreatedDBObject(polyline3d, true);

                        foreach (ObjectId vertid in polyline3d)
                        {
                            // Each vertex is opened for read and disposed in the same pass, so no
                            // wrappers stay open past the loop.
                            DBObject dbo = tm.GetObject(vertid, OpenMode.ForRead);
                            if (dbo is PolylineVertex3d)
                            {
                                PolylineVertex3d vert = (PolylineVertex3d)dbo;
                                WriteLine("polyline.PolyType = {0}", vert.Position.ToString());
                            }
                            dbo.Dispose();
                        }
                    }
                }
                transaction.Commit();
            }

            dwg.Dispose();
        }

        #endregion

        #region "Polyline2d"

        /// <summary>
        /// Adds four closed 2D polylines of different types from the same points, at X offsets 0,
        /// 30, 60 and 110 on row Y = YAxis. The last constructor argument is a collection of
        /// nBulges zeros, which is empty when nBulges is 0.
        /// </summary>
        void createBlockPoly2d(BlockTableRecord btr, int YAxis, Point3dCollection ptColl, int nBulges)
        {
            TransactionManager tm = btr.Database.TransactionManager;
            {
                DoubleCollection startWidths = new DoubleCollection();
                for (int i = 0; i < nBulges; i++)
                    startWidths.Add(0.0);

                using (Polyline2d poly0 = new Polyline2d(Poly2dType.SimplePoly, ptColl, 0.0, true, 0, 0, startWidths))
                {
                    poly0.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, (double)YAxis, 0.0)));
                    btr.AppendEntity(poly0);
                    tm.AddNewlyCreatedDBObject(poly0, true);
                }
                using (Polyline2d poly1 = new Polyline2d(Poly2dType.CubicSplinePoly, ptColl, 0.0, true, 0, 0, startWidths))
                {
                    btr.AppendEntity(poly1);
                    tm.AddNewlyCreatedDBObject(poly1, true);
                    poly1.TransformBy(Matrix3d.Displacement(new Vector3d(30.0, (double)YAxis, 0.0)));
                }
                using (Polyline2d poly2 = new Polyline2d(Poly2dType.QuadSplinePoly, ptColl, 0.0, true, 0, 0, startWidths))
                {
                    btr.AppendEntity(poly2);
                    tm.AddNewlyCreatedDBObject(poly2, true);
                    poly2.TransformBy(Matrix3d.Displacement(new Vector3d(60.0, (double)YAxis, 0.0)));
                }
                using (Polyline2d poly3 = new Polyline2d(Poly2dType.FitCurvePoly, ptColl, 0.0, true, 0, 0, startWidths))
                {
                    btr.AppendEntity(poly3);
                    tm.AddNewlyCreatedDBObject(poly3, true);
                    poly3.TransformBy(Matrix3d.Displacement(new Vector3d(110.0, (double)YAxis, 0.0)));
                }
            }
        }

        #endregion
    }
}
