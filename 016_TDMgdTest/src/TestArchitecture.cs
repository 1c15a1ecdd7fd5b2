/*
 * Loads the architecture modules, then builds a new database holding four connected walls that
 * enclose a 5000 x 5000 square in model space. It commits the transaction and saves the drawing as
 * "House". The walls are created by AddWallToModelSpace inside the single open transaction.
 */
using Teigha.Aec.Arch.DatabaseServices;
using Teigha.Geometry;
using Teigha.TD.ExcludedFromTd;
using Teigha.Runtime;
using Teigha.DatabaseServices;

namespace TD_MgdTest
{
    class TestArchitecture : TestCore
    {
        void ArchitectureModule_Test()
        {
            // The wall type used below comes from the architecture modules, so a failed load is
            // reported through Assert before any walls are built.
            if (!Services.Current.LoadArchitecture())
                Assert(false, "Could not load architecture modules.");

            using (Database db = CreateDatabase(true, false))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // The block table only needs reading to look up the model space id. Model
                    // space itself is opened for write because walls are appended to it.
                    using (BlockTable bt =
                        (BlockTable)tr.GetObject(db.BlockTableId,
                                                          OpenMode.ForRead))
                    {
                        using (BlockTableRecord modelSpace =
                            (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace],
                                                                    OpenMode.ForWrite))
                        { 
                            // Each wall starts where the previous one ended: (0,0) to (5000,0),
                            // (5000,0) to (5000,5000), (5000,5000) to (0,5000), then back to
                            // (0,0), closing the square.
                            AddWallToModelSpace(new Point3d(0, 0, 0),
                                              new Point3d(5000, 0, 0),
                                              modelSpace, tr);
                            AddWallToModelSpace(new Point3d(5000, 0, 0),
                                              new Point3d(5000, 5000, 0),
                                              modelSpace, tr);
                            AddWallToModelSpace(new Point3d(5000, 5000, 0),
                                              new Point3d(0, 5000, 0),
                                              modelSpace, tr);
                            AddWallToModelSpace(new Point3d(0, 5000, 0),
                                              new Point3d(0, 0, 0),
                                              modelSpace, tr);
                        }
                    }
                    // Commit comes after the table records are disposed. Without it, disposing the
                    // transaction would discard the walls.
                    tr.Commit();
                }

                // The save happens after the transaction is committed, so the walls are written.
                SaveAs(db, "House");
            }
        }

        /// <summary>
        /// Creates a wall from ptS to ptE with a base height of 2500. It appends the wall to model
        /// space and then registers it with the transaction so the commit keeps it.
        /// </summary>
        static void AddWallToModelSpace(Point3d ptS,
                                        Point3d ptE,
                                        BlockTableRecord modelSpace,
                                        Transaction tr)
        {
            Wall wall = new Wall();
            wall.Set(ptS, ptE);
            wall.BaseHeight = 2500;
            modelSpace.AppendEntity(wall);
            tr.AddNewlyCreatedDBObject(wall, true);
        }
    }
}
