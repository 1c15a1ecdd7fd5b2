using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using Teigha.Core;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.TD.ExcludedFromTd;
using Teigha.GraphicsInterface;
using Teigha.Data;
using Teigha.DatabaseServices;

using Image = System.Drawing.Image;
using Color = Teigha.Colors.Color;
using Button = System.Windows.Controls.Button;
using EntityColor = Teigha.Colors.EntityColor;
using FontStyles = Teigha.GraphicsInterface.FontStyles;
using Transaction = Teigha.DatabaseServices.Transaction;
using TransactionManager = Teigha.DatabaseServices.TransactionManager;
using ThumbnailPlaceHolder = Teigha.Data.ThumbnailPlaceHolder;

namespace TD_MgdTest
{
    internal partial class Test : TestCore
    {
        private partial class TestDxfFiler : Teigha.DatabaseServices.DxfFiler
        {
            /// <summary>
            /// Logs every value an object writes through this filer, one line per call, naming the
            /// method, the value and the group code.
            /// </summary>
            public override void WriteName(Teigha.DatabaseServices.DxfCode opCode, string value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value, opCode.ToString()));
            }

            /// <summary>
            /// Always answering true lets the object's writer carry on into each subclass's data
            /// instead of stopping at the boundary.
            /// </summary>
            public override bool AtSubclassData(string value)
            {
                WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, value));
                return true;
            }

            public override void WriteVector2d(Teigha.DatabaseServices.DxfCode opCode, Teigha.Geometry.Vector2d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, (value.ToString()), opCode.ToString(), precision));
            }

            public override void WriteVector3d(Teigha.DatabaseServices.DxfCode opCode, Teigha.Geometry.Vector3d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, (value.ToString()), opCode.ToString(), precision));
            }

            public override void WriteString(Teigha.DatabaseServices.DxfCode opCode, string value)
            {
                // Curly braces are turned into spaces because the text is passed to String.Format
                // as an argument, and they would otherwise show up in the log as format-looking
                // tokens.
                String s = value.Replace("{", " ");
                s = s.Replace("}", " ");
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, s, opCode.ToString()));
            }

            public override void WriteResultBuffer(Teigha.DatabaseServices.ResultBuffer buffer)
            {
                WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, buffer.ToString()));
            }

            public override void WriteObjectId(Teigha.DatabaseServices.DxfCode opCode, ObjectId value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value, opCode.ToString()));
            }

            public override void WriteXDataStart()
            {
                WriteLine(String.Format("DxfFiler.WriteXDataStart"));
            }

            public override void WriteUInt16(Teigha.DatabaseServices.DxfCode opCode, ushort value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteUInt32(Teigha.DatabaseServices.DxfCode opCode, uint value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteUInt64(Teigha.DatabaseServices.DxfCode opCode, ulong value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteScale3d(Teigha.DatabaseServices.DxfCode opCode, Teigha.Geometry.Scale3d value,
                                     int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void PushBackItem()
            {
                WriteLine(String.Format("DxfFiler.PushBackItem"));
            }

            public override void SetError(string format, string[] values)
            {
                // The array is logged by its type name, not its contents, so the log shows only
                // that values were passed.
                WriteLine(String.Format("DxfFiler.SetError String = {0}, values = {1}", format, values.ToString()));
            }

            public override void SetError(Teigha.Runtime.ErrorStatus value, string format, string[] values)
            {
                WriteLine(String.Format("DxfFiler.SetError Error = {0}, String = {1}, values = {2}", value.ToString(), format, values.ToString()));
            }

            public override void ResetFilerStatus()
            {
                WriteLine(String.Format("DxfFiler.ResetFilerStatus"));
            }

            public override void HaltAtClassBoundaries(bool value)
            {
                WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, value.ToString()));
            }

            /// <summary>
            /// This filer only records writes, so there is nothing to rewind; 1 is returned as a
            /// fixed result.
            /// </summary>
            public override int RewindFiler()
            {
                return 1;
            }

            public override void WritePoint2d(Teigha.DatabaseServices.DxfCode opCode, Point2d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void WritePoint3d(Teigha.DatabaseServices.DxfCode opCode, Point3d value, int precision)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}, precision = {3}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void WriteEmbeddedObjectStart()
            {
                WriteLine(String.Format("DxfFiler.WriteEmbeddedObjectStart"));
            }

            public override void WriteByte(Teigha.DatabaseServices.DxfCode opCode, byte value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteInt16(Teigha.DatabaseServices.DxfCode opCode, short value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteInt32(Teigha.DatabaseServices.DxfCode opCode, int value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteInt64(Teigha.DatabaseServices.DxfCode opCode, long value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteBytes(Teigha.DatabaseServices.DxfCode opCode, byte[] value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            /// <summary>
            /// Reads are not exercised; an empty buffer lets callers proceed without data.
            /// </summary>
            public override Teigha.DatabaseServices.ResultBuffer ReadResultBuffer()
            {
                Teigha.DatabaseServices.ResultBuffer rb = new Teigha.DatabaseServices.ResultBuffer();
                return rb;
            }

            public override void WriteDouble(Teigha.DatabaseServices.DxfCode opCode, double value, int precision)
            {
                // The precision argument is passed but the format string has no slot for it, so
                // the log line for doubles has no precision.
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString(), precision));
            }

            public override void WriteHandle(Teigha.DatabaseServices.DxfCode opCode, Teigha.DatabaseServices.Handle value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            public override void WriteBoolean(Teigha.DatabaseServices.DxfCode opCode, bool value)
            {
                WriteLine(String.Format("{0} = {1}, DxfCode = {2}", MethodBase.GetCurrentMethod().Name, value.ToString(), opCode.ToString()));
            }

            /// <summary>
            /// The status is always reported as OK and a set is only logged, so a SetError call
            /// never changes what later calls see.
            /// </summary>
            public override Teigha.Runtime.ErrorStatus FilerStatus
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return ErrorStatus.OK;
                }
                set
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                }
            }

            /// <summary>
            /// The precision is always reported as 0, and values set on it are logged but not kept.
            /// </summary>
            public override int Precision
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return 0;
                }
                set
                {
                    WriteLine(String.Format("{0} = {1}", MethodBase.GetCurrentMethod().Name, value.ToString()));
                }
            }

            /// <summary>
            /// The three position checks always answer false, so a writer that loops until one of
            /// them turns true gets no stop from this filer.
            /// </summary>
            public override bool AtEndOfFile
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return false;
                }
            }

            public override bool AtExtendedData
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return false;
                }
            }

            public override bool AtEndOfObject
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return false;
                }
            }

            public override Int64 Position
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return 0;
                }
            }

            /// <summary>
            /// The filer reports itself as a copy filer, so objects write their data as they would
            /// when being copied.
            /// </summary>
            public override Teigha.DatabaseServices.FilerType FilerType
            {
                get
                {
                    WriteLine(String.Format("{0}", MethodBase.GetCurrentMethod().Name));
                    return Teigha.DatabaseServices.FilerType.CopyFiler;
                }
            }
        }

        /// <summary>
        /// Pairs the expected counts of foreground entities and background geometry for a section
        /// geometry check.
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
        /// Forwards both draw calls to the base overrule, so the default drawing is kept; the
        /// single static instance gives a test one object to add and remove.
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
        /// A drawing context bound to one database, with boundary clipping, plot generation and
        /// PostScript output all reported as off.
        /// </summary>
        private class TestDrawContextDefault : Teigha.GraphicsInterface.ContextForDbDatabase
        {
            Teigha.DatabaseServices.Database _db;

            public TestDrawContextDefault(Teigha.DatabaseServices.Database db) : base(db)
            { _db = db; }

            public override Teigha.DatabaseServices.Database Database => _db;
            public override bool IsBoundaryClipping => false;
            public override bool IsPlotGeneration => false;
            public override bool IsPostScriptOut => false;
        }

        /// <summary>
        /// A world draw whose Context is always the default context for the database it was built
        /// with.
        /// </summary>
        private class TestWorldDrawWithDefaultContext : TestWorldDraw
        {
            private TestDrawContextDefault _ctx;
            public TestWorldDrawWithDefaultContext(Database db, Teigha.GraphicsInterface.RegenType rt) : base(db, rt)
            { _ctx = new TestDrawContextDefault(db); }
            public override Context Context => _ctx;
        }

        /// <summary>
        /// Draws a fixed 2 x 4 vertex mesh in place of the drawable's own geometry and returns true
        /// to report drawing as complete.
        /// </summary>
        public class MyDrawOverrule : Teigha.GraphicsInterface.DrawableOverrule
        {
            public override bool WorldDraw(Teigha.GraphicsInterface.Drawable drawable, Teigha.GraphicsInterface.WorldDraw wd)
            {
                Teigha.Geometry.Point3dCollection vertexList = new Teigha.Geometry.Point3dCollection();
                vertexList.Clear();
                // The vertices are listed row by row, two per row: (0,0), (10,0), then (0,10),
                // (10,10), giving one 10 x 10 square in the XY plane.
                vertexList.Add(new Teigha.Geometry.Point3d(0.0, 0.0, 0.0));
                vertexList.Add(new Teigha.Geometry.Point3d(10.0, 0.0, 0.0));
                vertexList.Add(new Teigha.Geometry.Point3d(0.0, 10.0, 0.0));
                vertexList.Add(new Teigha.Geometry.Point3d(10.0, 10.0, 0.0));

                Teigha.GraphicsInterface.EdgeData edgeData = new Teigha.GraphicsInterface.EdgeData();
                Teigha.GraphicsInterface.FaceData faceData = new Teigha.GraphicsInterface.FaceData();
                Teigha.GraphicsInterface.VertexData vertexData = new Teigha.GraphicsInterface.VertexData();
                // The empty edge, face and vertex data give the mesh no extra attributes.
                wd.Geometry.Mesh(2, 4, vertexList, edgeData,faceData, vertexData, true);
                return true;
            }
        }

        /// <summary>
        /// Holds the open state of one test drawing: the database, its transaction, the current
        /// space and the entities added to it.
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
            /// Sets the new database as the working database and opens the current space for write
            /// inside a transaction left open until SaveDwgAndClose or Close.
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
            /// Defaults are applied before the entity is appended so it takes this database's
            /// current layer, color and other settings.
            /// </summary>
            public void SaveEntityToDwg(Entity ent)
            {
                ent.SetDatabaseDefaults(db);
                btr.AppendEntity(ent);
                tm.AddNewlyCreatedDBObject(ent, true);
                objects.Add(ent);
            }

            public void SaveDwgAndClose()
            {
                SaveDwgAndClose(true);
            }

            /// <summary>
            /// The entities are disposed in reverse order of adding, then the space record, before
            /// the transaction is committed and the file saved.
            /// </summary>
            public void SaveDwgAndClose(bool ifToDeleteDrawing)
            {
                objects.Reverse();
                foreach (DBObject obj in objects)
                {
                    obj.Dispose();
                }
                btr.Dispose();
                tr.Commit();
                tr.Dispose();
                // The file name is the output directory plus name plus ".dwg", so name must be set
                // before this call.
                db.SaveAs(TestAux.OutputDirectory + name + ".dwg", DwgVersion.AC1032);
                // By default the saved file is deleted right away, so the run checks only that the
                // save succeeds.
                if (ifToDeleteDrawing == true)
                {
                    System.IO.File.Delete(TestAux.OutputDirectory + name + ".dwg");
                }
                db.Dispose();
            }

            /// <summary>
            /// Commits the same way as SaveDwgAndClose but writes no file.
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
        /// Sequential layout keeps the one field at the start of the struct.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct subIdStructForSubentityId_Test
        {
            public Teigha.DatabaseServices.SubentityId ID;
        }

        /// <summary>
        /// A base drawable with no traits and no viewport drawing; the world draw sets the color to
        /// by-layer and the transparency to by-block, then returns false so viewport drawing is
        /// also requested.
        /// </summary>
        public abstract class TestDrawable : Teigha.GraphicsInterface.Drawable
        {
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
