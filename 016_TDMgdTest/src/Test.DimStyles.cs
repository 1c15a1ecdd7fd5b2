/*
 * Exercises dimension styles and dimension entities in a new database. It dumps the properties of
 * the database, of the dimension style table and of each record in it, then adds dimensions to the
 * current space and saves the file. Objects are opened directly with Open rather than through a
 * transaction, so each one is closed by disposing it, which is why every opened object sits in a
 * using block. The database is saved only if all three steps finish without throwing.
 */
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace TD_MgdTest
{
    partial class Test
    {
        private void DimStyleTableTest()
        {
            WriteLine("************DimStyleTableTest********************");
            using (var db = CreateDatabase(true, true))
            {
                WriteLine("Database props");
                PrintAllProps(db, true);
                WriteLine("************Step 1********************");
                // The table stays open ForWrite while its records are enumerated, and each record
                // is also opened ForWrite and closed at the end of its own using before the next
                // one is opened.
                using (DimStyleTable dst = (DimStyleTable)db.DimStyleTableId.Open(OpenMode.ForWrite))
                {
                    WriteLine("DimStyleTable props");
                    PrintAllProps(dst, true);
                    WriteLine(dst.ObjectId.Handle.ToString());
                    foreach (ObjectId id in dst)
                        using (DimStyleTableRecord rec = (DimStyleTableRecord)id.Open(OpenMode.ForWrite))
                        {
                            WriteLine("DimStyleTableRecord props");
                            PrintAllProps(rec, true);
                        }
                }

                WriteLine("************Step 2********************");
                // Disposing d right after AppendEntity closes the new entity, which now belongs to
                // the block; bt_rec closes after it. Rotation is PI/4, the extension points are at
                // x 0 and 15, and the dimension line passes through (7.5,5).
                using (BlockTableRecord bt_rec = (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForWrite))
                using (Dimension d = new RotatedDimension(System.Math.PI / 4, new Point3d(0, 0, 0), new Point3d(15, 0, 0)
                    , new Point3d(7.5, 5, 0)
                    , "RotatedDimension", ObjectId.Null))
                    bt_rec.AppendEntity(d);
                WriteLine("************Step 3********************");
                // Step 3 adds a second rotated dimension with the same geometry as step 2, so the
                // current space ends up with two overlapping ones.
                using (BlockTableRecord bt_rec = (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForWrite))
                {
                    List<Dimension> arrDim = new List<Dimension>();
                    try
                    {
                        //0.785398163397448
                        arrDim.Add(new RotatedDimension(System.Math.PI / 4
                            , new Point3d(0, 0, 0)
                            , new Point3d(15, 0, 0)
                            , new Point3d(7.5, 5, 0)
                            , "RotatedDimension", ObjectId.Null));
                        arrDim.Add(new AlignedDimension(new Point3d(-10, 0, 0), new Point3d(0, 0, 0), new Point3d(-5, 2, 0), "AlignedDimension", ObjectId.Null));
                        arrDim.Add(new ArcDimension(new Point3d(10, 10, 0), new Point3d(10, 0, 0), new Point3d(10, 20, 0)
                           , new Point3d(20, 10, 0), "ArcDimension", ObjectId.Null));
                        arrDim.Add(new DiametricDimension(new Point3d(20, 0, 0), new Point3d(30, 10, 0), 0.1, "DiametricDimension", ObjectId.Null));
                        arrDim.Add(new RadialDimension(new Point3d(35, 5, 0), new Point3d(40, 0, 0), 0.1, "RadialDimension", ObjectId.Null));
                        arrDim.Add(new LineAngularDimension2(new Point3d(45, 5, 0), new Point3d(45, 10, 0), new Point3d(50, 0, 0), new Point3d(55, 0, 0)
                            , new Point3d(47.5, 2.5, 0), "LineAngularDimension2", ObjectId.Null));
                        arrDim.Add(new Point3AngularDimension(new Point3d(60, 0, 0), new Point3d(60, 10, 0), new Point3d(70, 0, 0), new Point3d(65, 5, 0)
                           , "Point3AngularDimension", ObjectId.Null));
                        arrDim.Add(new OrdinateDimension(true, new Point3d(75, 10, 0), new Point3d(80, 0, 0), "OrdinateDimension", ObjectId.Null));

                        // Each dimension is appended, dumped and disposed in turn, so its
                        // properties are printed after the block has taken it.
                        foreach (Dimension item in arrDim)
                        {
                            bt_rec.AppendEntity(item);
                            PrintAllProps(item, true);
                            item.Dispose();
                        }
                    }
                    finally
                    {
                        // Runs over the whole list, so items the loop above never reached are
                        // still released when a constructor, AppendEntity or PrintAllProps throws;
                        // items that loop already handled are disposed here a second time.
                        foreach (Dimension item in arrDim)
                        {
                            if (item != null)
                                item.Dispose();
                        }
                    }
                }

                SaveAs(db, String.Format("DimStyleTableTest_"));
            }

            WriteLine("************DimStyleTableTest********************");
        }
    }
}
