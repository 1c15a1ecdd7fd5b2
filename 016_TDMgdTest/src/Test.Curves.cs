/*
 * Creates curves, solids and block references in a drawing database through the Teigha API, prints
 * their computed properties, and checks plane geometry without any database. Each database-backed
 * method follows the same order: open a transaction, open the model or current space for write,
 * build an entity, call AppendEntity and then AddNewlyCreatedDBObject, commit, and after the
 * transaction has closed pass the database and a name prefix to SaveAs. The printed values and
 * Assert calls are the observable results. CheckPlane is the shared helper that PlaneTest uses to
 * compare two Plane objects built in different ways.
 */
using System;
using System.IO;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.DatabaseServices.Filters;
using Teigha.Geometry;


namespace TD_MgdTest
{
    partial class Test : TestCore
    {
        #region NonParameterized Tests

        /// <summary>
        /// Builds a sphere that refers to a material and adds the sphere to model space, so the
        /// saved drawing holds an entity with a material reference.
        /// </summary>
        void AddMaterialTest()
        {
            using (Database database = CreateDatabase())
            {
                TransactionManager transactionManager = database.TransactionManager;

                using (Transaction transaction = transactionManager.StartTransaction())
                {
                    // The material is created inside the same transaction as the sphere, so its
                    // ObjectId can be used here before anything is committed.
                    Material obj = Add_MaterialTest(database, transactionManager);

                    using (Solid3d solid = new Solid3d())
                    {
                        // Radius 5, centred at the origin because no position is given.
                        solid.CreateSphere(5.0);
                        // The material reference is set while the solid is still outside the
                        // database; it goes into the drawing together with the solid when the
                        // solid is appended below.
                        solid.MaterialId = obj.ObjectId;

                        using (BlockTable blockTable =
                            (BlockTable)transactionManager.GetObject(
                                database.BlockTableId, OpenMode.ForRead, false))
                        {
                            using (BlockTableRecord modelSpace =
                                (BlockTableRecord)transactionManager.GetObject(
                                    blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                            {
                                modelSpace.AppendEntity(solid);
                                transactionManager.AddNewlyCreatedDBObject(solid, true);
                                // Commit runs while the model space record and the solid are still
                                // open inside their using blocks; these are disposed only after
                                // the commit.
                                transaction.Commit();
                            }
                        }
                    }
                    // The material wrapper is disposed only after the transaction has committed,
                    // so its ObjectId stays valid for the whole time the sphere uses it.
                    obj.Dispose();
                }

                // SaveAs runs after the transaction block has closed, so only committed objects
                // are in the database at this point.
                SaveAs(database, String.Format("AddMaterialTest_"));
            }
        }

        /// <summary>
        /// Queries subentity paths on a standalone box and on solids inside nested block
        /// definitions, resolves some of those paths back to entities, and checks how a null
        /// FullSubentityPath compares with a real one.
        /// </summary>
        void SubentityPathTest(string fileForRead)
        {
            using (Database database = CreateDatabase())
            {
                TransactionManager transactionManager = database.TransactionManager;

                using (Transaction transaction = transactionManager.StartTransaction())
                {
                    using (BlockTableRecord btr = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        // A 10 by 2 by 3 box placed directly in the current space; it is the
                        // non-nested case for the graphics-marker queries.
                        Solid3d solid = new Solid3d();
                        solid.CreateBox(10, 2, 3);
                        btr.AppendEntity(solid);
                        transaction.AddNewlyCreatedDBObject(solid, true);

                        ObjectId[] contexts = new ObjectId[2];
                        contexts[0] = new ObjectId(new IntPtr(2));
                        contexts[1] = new ObjectId(new IntPtr(3));
                        // Asks for face paths at graphics marker 5 using a two-id context array;
                        // the result is thrown away, so this call only has to complete.
                        solid.GetSubentityPathsAtGraphicsMarker(SubentityType.Face, 5, new Point3d(), new Matrix3d(), 2, contexts);

                        // solid1 and solid2 become the contents of the first block definition, and
                        // solid1 is later queried as a member of that block.
                        Solid3d solid1 = new Solid3d();
                        solid1.CreateBox(18, 10, 3);
                        Solid3d solid2 = new Solid3d();
                        solid2.CreateSphere(5);
                        Entity[] blkEntities1 = { solid1, solid2 };
                        // The returned id is passed below as the block definition to a
                        // BlockReference constructor, so it has to name a block table record and
                        // not an inserted reference.
                        ObjectId blkRefId1 = BlockInsert(database, transactionManager, "Block Name", blkEntities1);
                        Entity[] blkEntities2 = new Entity[2];
                        // The second block definition holds a reference to the first block at (20,
                        // 0, 0) and a torus, which gives two levels of nesting.
                        BlockReference blockRef11 = new BlockReference(new Point3d(20, 0, 0), blkRefId1);
                        blkEntities2[0] = blockRef11;
                        Solid3d solid3 = new Solid3d();
                        solid3.CreateTorus(5, 3);
                        blkEntities2[1] = solid3;

                        ObjectId blkRefId2 = BlockInsert(database, transactionManager, "Block Name2", blkEntities2);
                        // Only this reference to the outer block is added to the current space;
                        // the inner reference and the torus reach the drawing through the block
                        // definitions.
                        BlockReference blockRef = new BlockReference(new Point3d(-20, 0, 0), blkRefId2);
                        btr.AppendEntity(blockRef);
                        transaction.AddNewlyCreatedDBObject(blockRef, true);

                        // A vertex query at marker 7 whose result is discarded; only the face
                        // query below is inspected.
                        solid1.GetSubentityPathsAtGraphicsMarker(SubentityType.Vertex, 7, new Point3d(), new Matrix3d(), 2, contexts);

                        FullSubentityPath[] paths = solid1.GetSubentityPathsAtGraphicsMarker(SubentityType.Face, 5, new Point3d(), new Matrix3d(), 2, contexts);
                        // Subentities are resolved only when the face query returned at least one
                        // path, so an empty result skips this block and prints nothing.
                        if (paths.Length != 0)
                        {
                            WriteLine("FullSubentityPath[0].GetObjectIds().Length = {0}", paths[0].GetObjectIds().Length);
                            Entity subentity = solid1.GetSubentity(paths[0]);
                            WriteLine("Subentity Type = {0}", subentity.GetType());

                            subentity.Dispose();
                            // A path is also built by hand: vertex subentity 3 on solid1, with an
                            // id array that holds solid1 alone, so GetSubentity is tested on a
                            // path that did not come from a query.
                            SubentityId id = new SubentityId(SubentityType.Vertex, 3);
                            ObjectId[] ids = new ObjectId[1];
                            ids[0] = solid1.ObjectId;
                            FullSubentityPath path = new FullSubentityPath(ids, id);

                            Entity subentity1 = solid1.GetSubentity(path);
                            WriteLine("Subentity Type = {0}", subentity1.GetType());
                            subentity1.Dispose();
                        }

                        using (BlockReference brd = (BlockReference)blockRef.ObjectId.GetObject(OpenMode.ForRead))
                        {
                            // The context is rebuilt from the inside outward: solid1 at index 0,
                            // then the inner block, then the outer block at index 2.
                            contexts = new ObjectId[3];
                            contexts[2] = blkRefId2;
                            contexts[1] = blkRefId1;
                            contexts[0] = solid1.ObjectId;
                            // The same nested context is passed first to the standalone box and
                            // then to the outer block reference, and the id count of each first
                            // path is printed.
                            FullSubentityPath[] paths1 = solid.GetSubentityPathsAtGraphicsMarker(SubentityType.Face, 5, new Point3d(), new Matrix3d(), 2, contexts);
                            WriteLine("FullSubentityPath[0].GetObjectIds().Length = {0}", paths1[0].GetObjectIds().Length);
                            contexts[2] = blkRefId2;
                            contexts[1] = blkRefId1;
                            contexts[0] = solid1.ObjectId;
                            FullSubentityPath[] paths2 = brd.GetSubentityPathsAtGraphicsMarker(SubentityType.Face, 5, new Point3d(), new Matrix3d(), 2, contexts); ;
                            WriteLine("FullSubentityPath[0].GetObjectIds().Length = {0}", paths2[0].GetObjectIds().Length);
                            // A default-constructed path must report IsNull and compare equal to
                            // FullSubentityPath.Null, while a path returned by a query must do
                            // neither.
                            FullSubentityPath nullPath = new FullSubentityPath();
                            Assert(nullPath.IsNull);
                            Assert(FullSubentityPath.Null == nullPath);
                            Assert(!paths2[0].IsNull);
                            Assert(FullSubentityPath.Null != paths2[0]);
                        }
                    }
                    transaction.Commit();
                }
                SaveAs(database, String.Format("SubentityPathTest_"));
            }
        }

        /// <summary>
        /// Reads block1.dwg into a new database and explodes every block reference in model space
        /// into that same space before saving the result.
        /// </summary>
        void BlockExplodeTest(string fileForRead)
        {
            string blockFile = GetFileForRead("block1.dwg", "*.dwg");
            // The two false arguments give a database that is filled by ReadDwgFile below rather
            // than one used as a blank drawing.
            using (Database database = CreateDatabase(false, false))
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    database.ReadDwgFile(blockFile, FileShare.ReadWrite, false, "");
                    // CloseInput(true) loads every object from the file and releases it, so the
                    // objects can be changed without the source file.
                    database.CloseInput(true);

                    using (BlockTable table = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead))
                    {
                        using (BlockTableRecord record = (BlockTableRecord)table[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForRead))
                        {
                            // Each entity is opened with Open directly rather than through the
                            // transaction, and the using block closes it at the end of each loop
                            // pass.
                            foreach (ObjectId objId in record)
                            {
                                using (Entity ent = (Entity)objId.Open(OpenMode.ForRead))
                                {
                                    // Only block references are exploded; all other entity types
                                    // are opened and closed without change.
                                    if (ent is BlockReference)
                                    {
                                        ((BlockReference)ent).ExplodeToOwnerSpace();
                                    }
                                }
                            }
                        }
                    }
                    transaction.Commit();
                }

                SaveAs(database, String.Format("BlockExplodeTest_"));
            }
        }

        /// <summary>
        /// Creates two circles in the current space, one set up through properties and one through
        /// the constructor, and prints the values the first circle derives from its radius.
        /// </summary>
        void CircleTest()
        {
            Database database = CreateDatabase();
            TransactionManager transactionManager = database.TransactionManager;

            using (Transaction transaction = transactionManager.StartTransaction())
            {
                using (BlockTableRecord block = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                {
                    Circle circle = new Circle();

                    circle.Center = new Point3d(1, 2, 3);
                    circle.Radius = 5;
                    // The second assignment replaces the first, so the printed and saved radius is
                    // 10.
                    circle.Radius = 10;
                    circle.Normal = Vector3d.YAxis;
                    circle.Thickness = 3;

                    WriteLine("Circle.Center = {0}", circle.Center);
                    WriteLine("Circle.Radius = {0}", circle.Radius);
                    // With radius 10, Diameter prints 20 and Circumference prints 2π·10, about
                    // 62.83.
                    WriteLine("Circle.Diameter = {0}", circle.Diameter);
                    WriteLine("Circle.Normal = {0}", circle.Normal);
                    WriteLine("Circle.Thickness = {0}", circle.Thickness);
                    WriteLine("Circle.Circumference = {0}", circle.Circumference);

                    block.AppendEntity(circle);
                    transactionManager.AddNewlyCreatedDBObject(circle, true);
                    // Dispose is called only after the circle has been handed to the transaction
                    // with AddNewlyCreatedDBObject.
                    circle.Dispose();

                    // The constructor takes centre, normal and radius, so this circle lies in the
                    // plane through (-7, 3, 3) with normal (0, 1, 2).
                    Circle circle2 = new Circle(new Point3d(-7, 3, 3), new Vector3d(0, 1, 2), 7);
                    block.AppendEntity(circle2);
                    transactionManager.AddNewlyCreatedDBObject(circle2, true);
                    circle2.Dispose();

                }   // using (BlockTableRecord block = ...
                transaction.Commit();
            }

            SaveAs(database, String.Format("CircleTest_"));
        }


        /// <summary>
        /// Creates three arcs through the default, four-argument and five-argument constructors and
        /// prints the derived values of the first arc.
        /// </summary>
        void ArcTest()
        {
            Database database = CreateDatabase();
            TransactionManager transactionManager = database.TransactionManager;

            using (Transaction transaction = transactionManager.StartTransaction())
            {
                using (BlockTableRecord block = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                {
                    Arc arc = new Arc();

                    arc.Center = new Point3d(1, 2, 3);
                    arc.Radius = 5;
                    arc.StartAngle = 0.1;
                    arc.EndAngle = 3;
                    arc.Normal = Vector3d.YAxis;

                    // Area is read only to make sure it can be computed; the value is not printed.
                    double a = arc.Area;
                    WriteLine("Arc.Center = {0}", arc.Center);
                    WriteLine("Arc.Radius = {0}", arc.Radius);
                    WriteLine("Arc.StartAngle = {0}", arc.StartAngle);
                    WriteLine("Arc.EndAngle = {0}", arc.EndAngle);
                    WriteLine("Arc.Length = {0}", arc.Length);
                    WriteLine("Arc.Normal = {0}", arc.Normal.ToString());
                    WriteLine("Arc.Thickness = {0}", arc.Thickness);
                    // The angles are in radians, so TotalAngle is 3 − 0.1 = 2.9 and Length is 5 ·
                    // 2.9 = 14.5.
                    WriteLine("Arc.TotalAngle = {0}", arc.TotalAngle);

                    block.AppendEntity(arc);
                    transactionManager.AddNewlyCreatedDBObject(arc, true);

                    // Centre, radius 15, start 0 and end 1 radian, with no normal argument.
                    Arc arc2 = new Arc(new Point3d(7, 1, 1), 15, 0, 1);
                    // This sets the thickness of the first arc, which is already in the database,
                    // and not of arc2.
                    arc.Thickness = 3;

                    block.AppendEntity(arc2);
                    transactionManager.AddNewlyCreatedDBObject(arc2, true);

                    // Centre, normal (0, 1, 1), radius 8, and angles 0.5 to 2 radians.
                    Arc arc3 = new Arc(new Point3d(22, 8, 15), new Vector3d(0, 1, 1), 8, 0.5, 2);
                    block.AppendEntity(arc3);
                    transactionManager.AddNewlyCreatedDBObject(arc3, true);

                    arc.Dispose();
                    arc2.Dispose();
                    arc3.Dispose();

                }   // using (BlockTableRecord block = ...
                transaction.Commit();
            }

            SaveAs(database, String.Format("ArcTest_"));
        }


        /// <summary>
        /// Sets up ellipses through Set and through constructors, prints the area for several start
        /// and end angle ranges, and prints every property of some of them.
        /// </summary>
        void EllipseTest()
        {
            Database database = CreateDatabase();
            TransactionManager transactionManager = database.TransactionManager;

            using (Transaction transaction = transactionManager.StartTransaction())
            {
                using (BlockTableRecord block = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                {
                    Ellipse ellipse = new Ellipse();

                    // The ellipse is appended while it is still empty, so Set below changes an
                    // object that is already in the database.
                    block.AppendEntity(ellipse);
                    transactionManager.AddNewlyCreatedDBObject(ellipse, true);

                    // Set takes centre, normal, major axis, radius ratio, start angle and end
                    // angle; the major axis (1, 0, 0) is perpendicular to the normal, so the major
                    // radius is 1 and the minor radius is 0.3.
                    ellipse.Set(new Point3d(1, 2, 3), new Vector3d(0, 1, 0), new Vector3d(1, 0, 0), 0.3, 0, Math.PI);

                    WriteLine("Ellipse.Area = {0}", ellipse.Area);

                    // Each start and end pair shows how Area depends on the range: the first pair
                    // is a half turn starting at 1, then a span of π − 1, then the π/6 to π/3
                    // range, and finally the same span mirrored to negative angles.
                    ellipse.StartAngle = 1.0;
                    ellipse.EndAngle = 1 + Math.PI;
                    WriteLine("Ellipse.Area = {0}", ellipse.Area);

                    ellipse.EndAngle = Math.PI;
                    WriteLine("Ellipse.Area = {0}", ellipse.Area);

                    ellipse.StartAngle = Math.PI / 6;
                    ellipse.EndAngle = Math.PI / 3;
                    WriteLine("Ellipse.Area = {0}", ellipse.Area);

                    ellipse.StartAngle = -Math.PI / 3;
                    ellipse.EndAngle = -Math.PI / 6;
                    WriteLine("Ellipse.Area = {0}", ellipse.Area);

                    WriteLine("Ellipse.Center = {0}", ellipse.Center);
                    WriteLine("Ellipse.StartAngle = {0}", ellipse.StartAngle);
                    WriteLine("Ellipse.EndAngle = {0}", ellipse.EndAngle);
                    // The radius ratio 0.3 from Set is not changed by the angle edits above.
                    WriteLine("Ellipse.RadiusRatio = {0}", ellipse.RadiusRatio);
                    WriteLine("Ellipse.Normal = {0}", ellipse.Normal.ToString());
                    WriteLine("Ellipse.StartParam = {0}", ellipse.StartParam);
                    WriteLine("Ellipse.EndParam = {0}", ellipse.EndParam);
                    WriteLine("Ellipse.IsNull = {0}", ellipse.IsNull);
                    WriteLine("Ellipse.MajorAxis = {0}", ellipse.MajorAxis.ToString());
                    WriteLine("Ellipse.MajorRadius = {0}", ellipse.MajorRadius);
                    WriteLine("Ellipse.MinorAxis = {0}", ellipse.MinorAxis.ToString());
                    WriteLine("Ellipse.MinorRadius = {0}", ellipse.MinorRadius);

                    // Both conversions use the same input 1, so the output shows how parameter and
                    // angle differ on an ellipse with ratio 0.3.
                    WriteLine("Ellipse.GetAngleAtParameter(1) = {0}", ellipse.GetAngleAtParameter(1));
                    WriteLine("Ellipse.GetParameterAtAngle(1) = {0}", ellipse.GetParameterAtAngle(1));

                    // An end angle of 0.00000001 gives an almost empty arc, and PrintAllProps
                    // shows how the properties behave in that case.
                    Ellipse ellipse2 = new Ellipse(new Point3d(1, 2, 3), new Vector3d(0, 1, 0), new Vector3d(1, 0, 0), 0.7, 0, 0.00000001);
                    block.AppendEntity(ellipse2);
                    transactionManager.AddNewlyCreatedDBObject(ellipse2, true);
                    PrintAllProps(ellipse2, true);

                    // The normal (1, 1, 0) and the major axis (0, 0, 1) have a dot product of 0;
                    // this ellipse is only built and disposed and is never appended.
                    Ellipse ellipse3 = new Ellipse(new Point3d(1, 2, 3), new Vector3d(1, 1, 0), new Vector3d(0, 0, 1),
                        0.8, 0, 1);

                    Ellipse ellipse4 = new Ellipse();

                    // Start and end angles are both 0, so this checks an ellipse whose range has
                    // no span.
                    ellipse4.Set(new Point3d(1, 2, 3), new Vector3d(0, 1, 0), new Vector3d(1, 0, 0), 0.8, 0, 0);
                    block.AppendEntity(ellipse4);
                    transactionManager.AddNewlyCreatedDBObject(ellipse4, true);
                    PrintAllProps(ellipse4, true);

                    // The normal (0, 1, 1) and the major axis (0, 1, -1) also have a dot product
                    // of 0.
                    Ellipse ellipse5 = new Ellipse(new Point3d(2, 1, 1), new Vector3d(0, 1, 1), new Vector3d(0, 1, -1),
                        0.8, 0, 1);
                    block.AppendEntity(ellipse5);
                    transactionManager.AddNewlyCreatedDBObject(ellipse5, true);
                    // The end angle is first set just above the start angle and then to 0.3, which
                    // is below the start angle of 1.
                    ellipse5.StartAngle = 1;
                    ellipse5.EndAngle = 1.0000001;
                    ellipse5.EndAngle = 0.3;

                    ellipse3.Dispose();
                    ellipse.Dispose();
                    ellipse2.Dispose();
                    ellipse4.Dispose();
                    ellipse5.Dispose();

                }   // using (BlockTableRecord block = ...
                transaction.Commit();
            }

            SaveAs(database, String.Format("EllipseTest_"));
        }

        /// <summary>
        /// Asserts that two planes have the same normal, the same point on the plane and the same
        /// four coefficients, all compared with ==.
        /// </summary>
        void CheckPlane(Plane pl1, Plane pl2)
        {
            Assert(pl1.Normal == pl2.Normal);
            Assert(pl1.PointOnPlane == pl2.PointOnPlane);
            Assert(pl1.Coefficients.A == pl2.Coefficients.A);
            Assert(pl1.Coefficients.B == pl2.Coefficients.B);
            Assert(pl1.Coefficients.C == pl2.Coefficients.C);
            Assert(pl1.Coefficients.D == pl2.Coefficients.D);
        }

        /// <summary>
        /// For each way of defining a plane, builds one Plane with Set and one with the matching
        /// constructor, and asserts with CheckPlane that the two match.
        /// </summary>
        void PlaneTest()
        {
            Plane plane = new Plane();
            // A point and the normal (1, 1, 1).
            plane.Set(new Point3d(1, 1, 1), new Vector3d(1, 1, 1));
            Plane plane1 = new Plane(new Point3d(1, 1, 1), new Vector3d(1, 1, 1));
            CheckPlane(plane, plane1);

            // Three points that all have z = 1, so the plane they define is z = 1.
            plane.Set(new Point3d(1, 1, 1), new Point3d(1, 2, 1), new Point3d(2, 1, 1));
            Plane plane2 = new Plane(new Point3d(1, 1, 1), new Point3d(1, 2, 1), new Point3d(2, 1, 1));
            CheckPlane(plane, plane2);

            // A point and two in-plane vectors, (1, 2, 1) and (2, 1, 1).
            plane.Set(new Point3d(1, 1, 1), new Vector3d(1, 2, 1), new Vector3d(2, 1, 1));
            Plane plane3 = new Plane(new Point3d(1, 1, 1), new Vector3d(1, 2, 1), new Vector3d(2, 1, 1));
            CheckPlane(plane, plane3);

            // The coefficients of a·x + b·y + c·z + d = 0, here x + 2y + 3z + 5 = 0.
            plane.Set(1, 2, 3, 5);
            Plane plane4 = new Plane(1, 2, 3, 5);
            CheckPlane(plane, plane4);

            // The plane through (1, 1, 1) with normal (1, 1, 1) is intersected with the plane z =
            // 1, with and without an explicit tolerance; the results are not checked.
            plane1.IntersectWith(plane2);
            plane1.IntersectWith(plane2, Tolerance.Global);

            // The distance of the origin from x + 2y + 3z + 5 = 0 has magnitude 5/√14, about
            // 1.336.
            WriteLine("Plane.GetSignedDistanceTo = {0}", plane.GetSignedDistanceTo(new Point3d(0, 0, 0)));

            // bp3 lies in the plane z = 0 and plane5 in the plane y = 0, so they can only meet
            // along the X axis.
            BoundedPlane bp3 = new BoundedPlane(new Point3d(0, 0, 0), new Point3d(0, 1, 0), new Point3d(1, 0, 0));
            Plane plane5 = new Plane(new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(0, 0, 1));

            Tolerance tol = new Tolerance();
            // Both call orders, bounded plane with plane and plane with bounded plane, are
            // expected to return a segment whose direction is exactly +X.
            LineSegment3d lineSegment34 = bp3.IntersectWith(plane5, tol);
            Assert(lineSegment34.Direction == Vector3d.XAxis);

            lineSegment34 = plane5.IntersectWith(bp3, tol);
            Assert(lineSegment34.Direction == Vector3d.XAxis);
            return;
        }

        /// <summary>
        /// Creates two lines, prints their derived values, and asserts how the Normal and Angle
        /// properties behave when the normal is changed.
        /// </summary>
        void LineTest()
        {
            Database database = CreateDatabase();
            TransactionManager transactionManager = database.TransactionManager;
            using (Transaction transaction = transactionManager.StartTransaction())
            {
                using (BlockTableRecord block = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                {
                    Point3d ptStart = new Point3d(1, 2, 3);
                    Point3d ptEnd = new Point3d(4, 5, 6);
                    // From (1, 2, 3) to (4, 5, 6) the delta is (3, 3, 3) and the length is 3√3,
                    // about 5.196, as PrintAllProps shows.
                    Line line = new Line(ptStart, ptEnd);

                    PrintAllProps(line, true);

                    block.AppendEntity(line);
                    transactionManager.AddNewlyCreatedDBObject(line, true);

                    Line line2 = new Line(new Point3d(-7, 2, 3), new Point3d(-2, 5, 6));
                    block.AppendEntity(line2);
                    transactionManager.AddNewlyCreatedDBObject(line2, true);

                    // The assert requires the normal to read back exactly as it was set.
                    line2.Normal = Vector3d.YAxis;
                    WriteLine("Line.Normal = {0}", line2.Normal);
                    Assert(Vector3d.YAxis == line2.Normal);

                    // The line is moved after its normal has been set, so the values printed next
                    // belong to the points (0, 0, 0) and (2, 2, 0).
                    line2.StartPoint = new Point3d(0, 0, 0);
                    line2.EndPoint = new Point3d(2, 2, 0);
                    line2.Thickness = 3;

                    WriteLine("Line.StartPoint = {0}", line2.StartPoint);
                    WriteLine("Line.EndPoint = {0}", line2.EndPoint);
                    WriteLine("Line.Thickness = {0}", line2.Thickness);
                    // Length is √(2² + 2²) = 2√2, about 2.828, and Delta is (2, 2, 0).
                    WriteLine("Line.Length = {0}", line2.Length);
                    WriteLine("Line.Delta = {0}", line2.Delta);

                    // atan2(2, 2) = π/4 ≈ 0.7853982, which is why the assert accepts only values
                    // between 0.785398 and 0.785399.
                    double angle = line2.Angle;
                    WriteLine("Line.Angle = {0}", angle);
                    Assert(0.785398 < angle && angle < 0.785399);

                    // After the normal is flipped to −Z, the same assert range requires Angle
                    // still to read about π/4.
                    line2.Normal = -Vector3d.ZAxis;
                    WriteLine("Line.Normal = {0}", line2.Normal);
                    Assert(-Vector3d.ZAxis == line2.Normal);

                    angle = line2.Angle;
                    WriteLine("Line.Angle = {0}", angle);
                    Assert(0.785398 < angle && angle < 0.785399);

                    line.Dispose();
                    line2.Dispose();
                }   // using (BlockTableRecord block = ...
                transaction.Commit();
            }

            SaveAs(database, String.Format("LineTest_"));
        }
        #endregion
    }
}
