/*
 * Test fixtures used by the graphics and database tests: a table of integer pairs, drawing
 * overrules, draw contexts, a custom drawable, and a helper that creates, fills, saves and closes
 * a drawing. DwgData needs its calls in order: MakeNewDwg opens a new database and a transaction,
 * SaveEntityToDwg adds entities, and then exactly one of SaveDwgAndClose or Close disposes
 * everything and commits. MyDrawOverrule replaces an object's geometry with a fixed mesh.
 * TestDrawable sets sub-entity traits but draws nothing. The context classes give a world-draw
 * object a database-backed context whose clipping, plot and PostScript flags are all off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.TD.ExcludedFromTd;
using Teigha.GraphicsInterface;
using Teigha.DatabaseServices;

using Image = System.Drawing.Image;
using Color = Teigha.Colors.Color;
using Button = System.Windows.Controls.Button;
using EntityColor = Teigha.Colors.EntityColor;
using Transaction = Teigha.DatabaseServices.Transaction;
using TransactionManager = Teigha.DatabaseServices.TransactionManager;

namespace TD_MgdTest
{
    internal partial class Test : TestCore
    {
        /// <summary>
        /// One entry of the testsStgCollection table. It pairs a count of foreground entities with
        /// a count of background geometry items.
        /// </summary>
        public struct TestGenerateSectionGeometry
        {
            public int m_iForegroundEnts;
            public int m_iBackgroundGeometry;

            public TestGenerateSectionGeometry(int iForegroundEnts, int iBackgroundGeometry)
            {
                m_iForegroundEnts = iForegroundEnts;
                m_iBackgroundGeometry = iBackgroundGeometry;
            }
        }

        /// <summary>
        /// Each source row of this table ends with a (0, 0) entry, and several rows repeat the same
        /// sequence of pairs.
        /// </summary>
        private Test.TestGenerateSectionGeometry[] testsStgCollection = new Test.TestGenerateSectionGeometry[]
        {
            new Test.TestGenerateSectionGeometry(1 , 1), new Test.TestGenerateSectionGeometry(1 , 1), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 1), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(3 , 1), new Test.TestGenerateSectionGeometry(3 , 1), new Test.TestGenerateSectionGeometry(2 , 0), new Test.TestGenerateSectionGeometry(5 , 1), new Test.TestGenerateSectionGeometry(10 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 1), new Test.TestGenerateSectionGeometry(1 , 1), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 1), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 2), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 2), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(17 , 1), new Test.TestGenerateSectionGeometry(5 , 0), new Test.TestGenerateSectionGeometry(2 , 0), new Test.TestGenerateSectionGeometry(5 , 1), new Test.TestGenerateSectionGeometry(12 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 2), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 2), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 2), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 3), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(17 , 1), new Test.TestGenerateSectionGeometry(5 , 0), new Test.TestGenerateSectionGeometry(2 , 0), new Test.TestGenerateSectionGeometry(5 , 1), new Test.TestGenerateSectionGeometry(12 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 2), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 3), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 5), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 3), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(18 , 5), new Test.TestGenerateSectionGeometry(2 , 0), new Test.TestGenerateSectionGeometry(8 , 2), new Test.TestGenerateSectionGeometry(16 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 5), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 3), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 7), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(26 , 5), new Test.TestGenerateSectionGeometry(2 , 0), new Test.TestGenerateSectionGeometry(8 , 2), new Test.TestGenerateSectionGeometry(11 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 7), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 7), new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 5), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(16 , 5), new Test.TestGenerateSectionGeometry(10 , 2), new Test.TestGenerateSectionGeometry(2 , 0), new Test.TestGenerateSectionGeometry(8 , 2), new Test.TestGenerateSectionGeometry(11 , 0), new Test.TestGenerateSectionGeometry(0 , 0),
            new Test.TestGenerateSectionGeometry(1 , 7), new Test.TestGenerateSectionGeometry(1 , 4), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(1 , 5), new Test.TestGenerateSectionGeometry(1 , 0), new Test.TestGenerateSectionGeometry(0 , 0)
        };
        /// <summary>
        /// Holds Math.PI in an instance field, so it is read per Test instance rather than as a
        /// constant.
        /// </summary>
        private double QualenixPI = Math.PI;

        /// <summary>
        /// A pass-through overrule. Both draw methods defer to the base class, so registering it
        /// changes no output. The static instance gives one shared object to register.
        /// </summary>
        private class ExampleOverrule : Teigha.GraphicsInterface.DrawableOverrule
        {
            public static ExampleOverrule overrule = new ExampleOverrule();

            public override bool WorldDraw(Teigha.GraphicsInterface.Drawable drawable, Teigha.GraphicsInterface.WorldDraw wd)
            {
                return base.WorldDraw(drawable, wd);
            }

            public override void ViewportDraw(Teigha.GraphicsInterface.Drawable drawable, Teigha.GraphicsInterface.ViewportDraw wd)
            {
                base.ViewportDraw(drawable, wd);
            }
        }

        /// <summary>
        /// A draw context tied to a given database that reports no boundary clipping, no plot
        /// generation and no PostScript output.
        /// </summary>
        private class TestDrawContextDefault : Teigha.GraphicsInterface.ContextForDbDatabase
        {
            Teigha.DatabaseServices.Database _db;

            public TestDrawContextDefault(Teigha.DatabaseServices.Database db) : base(db)
            { _db = db; }

            /// <summary>
            /// Returns the database passed to the constructor.
            /// </summary>
            public override Teigha.DatabaseServices.Database Database => _db;
            public override bool IsBoundaryClipping => false;
            public override bool IsPlotGeneration => false;
            public override bool IsPostScriptOut => false;
        }

        /// <summary>
        /// A TestWorldDraw that replaces its context with a TestDrawContextDefault built from the
        /// same database.
        /// </summary>
        private class TestWorldDrawWithDefaultContext : TestWorldDraw
        {
            private TestDrawContextDefault _ctx;
            public TestWorldDrawWithDefaultContext(Database db, Teigha.GraphicsInterface.RegenType rt) : base(db, rt)
            { _ctx = new TestDrawContextDefault(db); }
            public override Context Context => _ctx;
        }

        /// <summary>
        /// Draws a fixed 2 x 2 vertex mesh in place of the drawable's own geometry and returns true
        /// to report drawing as complete.
        /// </summary>
        public class MyDrawOverrule : Teigha.GraphicsInterface.DrawableOverrule
        {
            /// <summary>
            /// Ignores the drawable's own geometry and emits the mesh in its place.
            /// </summary>
            public override bool WorldDraw(Teigha.GraphicsInterface.Drawable drawable, Teigha.GraphicsInterface.WorldDraw wd)
            {
                // The vertices are listed row by row for the 2 x 2 mesh. The first row is (0,0)
                // and (10,0), the second is (0,10) and (10,10), giving a 10 x 10 square in the XY
                // plane.
                Teigha.Geometry.Point3dCollection vertexList = new Teigha.Geometry.Point3dCollection();
                vertexList.Clear();
                vertexList.Add(new Teigha.Geometry.Point3d(0.0, 0.0, 0.0));
                vertexList.Add(new Teigha.Geometry.Point3d(10.0, 0.0, 0.0));
                vertexList.Add(new Teigha.Geometry.Point3d(0.0, 10.0, 0.0));
                vertexList.Add(new Teigha.Geometry.Point3d(10.0, 10.0, 0.0));

                // The edge, face and vertex data objects are left empty, so no per-edge, per-face
                // or per-vertex attributes are supplied.
                Teigha.GraphicsInterface.EdgeData edgeData = new Teigha.GraphicsInterface.EdgeData();
                Teigha.GraphicsInterface.FaceData faceData = new Teigha.GraphicsInterface.FaceData();
                Teigha.GraphicsInterface.VertexData vertexData = new Teigha.GraphicsInterface.VertexData();
                wd.Geometry.Mesh(2, 2, vertexList, edgeData,faceData, vertexData, true);
                return true;
            }
        }

        /// <summary>
        /// Holds the state of one drawing under construction: the database, its transaction, the
        /// current space record, the output name, and every entity added, kept so they can be
        /// disposed later.
        /// </summary>
        private class DwgData
        {
            public Database db;
            public TransactionManager tm;
            public Transaction tr;
            public BlockTableRecord btr;
            public String name;
            public List<DBObject> objects;

            /// <summary>
            /// Must be called first. It makes the new database the working database, starts a
            /// transaction that stays open until SaveDwgAndClose or Close, and opens the current
            /// space for write so entities can be appended.
            /// </summary>
            public void MakeNewDwg()
            {
                db = new Database(true,true);
                HostApplicationServices.WorkingDatabase = db;
                tm = db.TransactionManager;
                tr = tm.StartTransaction();
                btr = db.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
                objects = new List<DBObject>();
            }

            /// <summary>
            /// Database defaults are applied before the entity is appended. The entity is then
            /// registered with the transaction manager so it is committed along with the
            /// transaction. It is also recorded so it can be disposed on close.
            /// </summary>
            public void SaveEntityToDwg(Entity ent)
            {
                ent.SetDatabaseDefaults(db);
                btr.AppendEntity(ent);
                tm.AddNewlyCreatedDBObject(ent, true);
                objects.Add(ent);
            }

            /// <summary>
            /// By default the saved file is deleted again, so the save path is exercised without
            /// leaving a drawing on disk.
            /// </summary>
            public void SaveDwgAndClose()
            {
                SaveDwgAndClose(true);
            }

            /// <summary>
            /// Tears down in a fixed order: added entities are disposed newest first, then the
            /// space record, then the transaction is committed and disposed. The database is saved
            /// only after that, then disposed.
            /// </summary>
            public void SaveDwgAndClose(bool ifToDeleteDrawing)
            {
                // Reverse works in place, so the objects list stays reversed after this call.
                objects.Reverse();
                foreach (DBObject obj in objects)
                {
                    obj.Dispose();
                }
                btr.Dispose();
                tr.Commit();
                tr.Dispose();
                // The file path is OutputDirectory + name + ".dwg", so name must be set before
                // this call.
                db.SaveAs(TestAux.OutputDirectory + name + ".dwg", DwgVersion.AC1032);
                if (ifToDeleteDrawing == true)
                {
                    System.IO.File.Delete(TestAux.OutputDirectory + name + ".dwg");
                }
                db.Dispose();
            }

            /// <summary>
            /// Same teardown as SaveDwgAndClose but without writing any file. The transaction is
            /// still committed before the database is disposed.
            /// </summary>
            public void Close()
            {
                objects.Reverse();
                foreach (DBObject obj in objects)
                {
                    obj.Dispose();
                }
                btr.Dispose();
                tr.Commit();
                tr.Dispose();
                db.Dispose();
            }
        }


        /// <summary>
        /// Sequential layout keeps the wrapped SubentityId at the start of the struct, so its
        /// memory layout matches the SubentityId alone.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct subIdStructForSubentityId_Test
        {
            public Teigha.DatabaseServices.SubentityId ID;
        }

        /// <summary>
        /// A drawable with no geometry of its own. It only sets sub-entity traits during world
        /// draw.
        /// </summary>
        public class TestDrawable : Teigha.GraphicsInterface.Drawable
        {
            /// <summary>
            /// Returns 0, so no attribute flags are reported.
            /// </summary>
            protected override int SubSetAttributes(Teigha.GraphicsInterface.DrawableTraits traits)
            {
                return 0;
            }

            protected override void SubViewportDraw(ViewportDraw vd)
            {

            }

            protected override int SubViewportDrawLogicalFlags(ViewportDraw vd)
            {
                return 0;
            }

            /// <summary>
            /// Sets the true colour to ByLayer and the transparency to ByBlock on the current
            /// sub-entity traits. It then returns false, which in the graphics interface requests a
            /// viewport-dependent draw as well, here handled by the empty SubViewportDraw.
            /// </summary>
            protected override bool SubWorldDraw(WorldDraw wd)
            {
                Teigha.Colors.EntityColor ttt = new Teigha.Colors.EntityColor(Teigha.Colors.ColorMethod.ByLayer);
                wd.SubEntityTraits.TrueColor = ttt;

                Teigha.Colors.Transparency tr = new Teigha.Colors.Transparency(Teigha.Colors.TransparencyMethod.ByBlock);
                wd.SubEntityTraits.Transparency = tr;

                return false;
            }
        }

    }
}
