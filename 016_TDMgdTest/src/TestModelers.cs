/*
 * Builds test geometry inside database transactions. A shared helper creates an extruded surface
 * in the caller's transaction and round-trips its properties. Two tests each create a fresh
 * database and build their own geometry: one a colored and tapered pyramid solid, the other a
 * region from a circle. Each test opens the block table for read and model space for write in one
 * transaction, then appends each new entity and registers it with the transaction. It commits, and
 * only then saves the database to file; the helper leaves committing to its caller.
 */
using System;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.DatabaseServices;

namespace TD_MgdTest
{
    internal partial class TestModelers : TestCore
    {
        #region Functions Common For Surface Test

        /// <summary>
        /// Needs an open transaction and a space id that can be opened for write. The surface is
        /// appended and registered before its setters run, so its properties are exercised while it
        /// is in the database. Each property is read, written back unchanged and compared, so a
        /// failed assertion means a setter altered the value. The returned surface belongs to the
        /// caller's transaction.
        /// </summary>
        internal static ExtrudedSurface createExtrudedSurface(Entity sweepEntity, Vector3d direction, SweepOptions sweepOptions, Color color, ObjectId CurrentSpaceId, Transaction ta)
        {
            using (BlockTableRecord block = (BlockTableRecord)ta.GetObject(CurrentSpaceId, OpenMode.ForWrite))
            {
                ExtrudedSurface extrudedSurface = new ExtrudedSurface();
                // Test CreateExtrudedSurface
                extrudedSurface.CreateExtrudedSurface(sweepEntity, direction, sweepOptions);
                block.AppendEntity(extrudedSurface);
                ta.AddNewlyCreatedDBObject(extrudedSurface, true);
                // Test SetExtrude
                extrudedSurface.SetExtrude(direction, sweepOptions);
                // Test Height
                double heightVal = extrudedSurface.Height;
                extrudedSurface.Height = heightVal;
                TestAux.Assert(heightVal == extrudedSurface.Height, "", "");
                // Test SweepVec
                Vector3d sweepVec = extrudedSurface.SweepVec;
                extrudedSurface.SweepVec = sweepVec;
                TestAux.Assert(sweepVec == extrudedSurface.SweepVec, "", "");
                // Test TaperAngle
                double draftAngle = extrudedSurface.TaperAngle;
                extrudedSurface.TaperAngle = draftAngle;
                TestAux.Assert(draftAngle == extrudedSurface.TaperAngle, "", "");
                // SweepOptions is written back without a comparison, and SweepEntity is only read,
                // so these two only check that the calls complete.
                extrudedSurface.SweepOptions = sweepOptions;
                // Test SweepEntity
                Entity retEntity = extrudedSurface.SweepEntity;
                extrudedSurface.Color = color;
                return extrudedSurface;
            }
        }
        #endregion Functions Common For Surface Test

        /// <summary>
        /// Logs each point of the collection with its number, counting from 1.
        /// </summary>
        public static void printPoint3dCollection(Point3dCollection coll)
        {
            // The counter is local, so numbering restarts at 1 on every call; an empty collection
            // logs nothing.
            int cnt = 0;
            foreach (Point3d pt in coll)
            {
                TestCore.WriteLine("point {0} - {1}", ++cnt, pt);
            }
        }

        private void Solid3dTaperFaces_test()
        {
            using (Database db = CreateDatabase())
            {
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    using (var bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead, false))
                    {
                        using (var btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            var solid = new Solid3d();
                            solid.CreatePyramid(10, 7, 7, 9);

                            btr.AppendEntity(solid);
                            trans.AddNewlyCreatedDBObject(solid, true);

                            // The same two face ids drive the color reads below and the taper on
                            // the copy, so changing them affects both steps.
                            var sideFaces = new SubentityId[]
                            {
                                new SubentityId(SubentityType.Face, new IntPtr(3)),    // faces in the middle
                                new SubentityId(SubentityType.Face, new IntPtr(4)),
                            };

                            // set red color for middle face
                            solid.SetSubentityColor(sideFaces[0], Color.FromRgb(255, (byte)0, (byte)0));

                            {
                                //check color for middle faces
                                var color1 = solid.GetSubentityColor(sideFaces[0]);
                                // Only the first face was given a color, so these reads return one
                                // set color and one unset one; neither result is checked.
                                var color2 = solid.GetSubentityColor(sideFaces[1]);
                            }

                            // The original is displaced before the copy is made, which is why the
                            // copy's own displacement follows this one.
                            solid.TransformBy(Matrix3d.Displacement(new Vector3d(50, 0, 0)));

                            Solid3d solid1;
                            solid1 = new Solid3d();
                            // The second solid is appended and registered while still empty and
                            // gets its shape from CopyFrom afterwards.
                            btr.AppendEntity(solid1);
                            trans.AddNewlyCreatedDBObject(solid1, true);

                            solid1.CopyFrom(solid);
                            solid1.TransformBy(Matrix3d.Displacement(new Vector3d(50, 20, 0)));

                            // taper middle faces
                            solid1.TaperFaces(sideFaces, new Point3d(0, 0, 0), Vector3d.ZAxis, 0.5);
                        }
                    }
                    // Commit runs after the model space and block table wrappers are disposed, and
                    // SaveAs runs only after the transaction has ended.
                    trans.Commit();
                }

                // save database to file
                SaveAs(db, $"Solid3dTaperFacesTest_");
            }
        }

        private void Region_test()
        {
            using (Database db = CreateDatabase())
            {
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    using (var bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead, false))
                    {
                        using (var btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            // A closed unit-radius circle centred at (10, 3, 12.5) in a plane
                            // normal to Z, usable as a region boundary.
                            var circle = new Circle(new Point3d(10, 3, 12.5), Vector3d.ZAxis, 1);
                            btr.AppendEntity(circle);
                            trans.AddNewlyCreatedDBObject(circle, true);

                            var circleCollection = new DBObjectCollection();
                            circleCollection.Add(circle);

                            // Each returned region is appended and registered inside the loop
                            // before its Id is used in the subentity path.
                            var regions = Region.CreateFromCurves(circleCollection);
                            foreach (Region region in regions)
                            {
                                btr.AppendEntity(region);
                                trans.AddNewlyCreatedDBObject(region, true);

                                // Face index 1 is addressed through a path whose only element is
                                // the region's own Id; the subentity is disposed once its runtime
                                // type is logged.
                                var subentityId = new SubentityId(SubentityType.Face, new IntPtr(1));
                                var fullSubentityPath = new FullSubentityPath(new ObjectId[] { region.Id }, subentityId);
                                var subentity = region.GetSubentity(fullSubentityPath);
                                WriteLine("Type = {0}", subentity.GetType().ToString());
                                subentity.Dispose();
                            }

                            // The collection is disposed only after every region in it has been
                            // added to the database.
                            regions.Dispose();
                        }
                    }
                    trans.Commit();
                }

                // save database to file
                SaveAs(db, $"RegionTest_");
            }
        }
    }
}
