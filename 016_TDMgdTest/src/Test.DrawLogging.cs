/*
 * Provides test implementations of Teigha's drawing callbacks and a DWG filer whose methods mostly
 * log each call through WriteLine and do no real drawing or filing, plus one small rendering run.
 * TestViewportDraw and TestWorldDraw each build their own TestDrawContext and TestSubEntityTraits
 * from the database they are given. TestViewportDraw also owns one TestViewportGeometry, which it
 * returns as both Geometry and RawGeometry. PolyPolygonTest has to be called in the order
 * InitializeTest, DoTest, DeinitializeTest: it sets up a bitmap device and layout views over a
 * database, adds a TestDrawableForPolyPolygon to the first view, zooms to it, then releases
 * everything and commits its transaction. TestDwgFiler logs every read and write it receives and
 * answers reads with default values.
 */
namespace TD_MgdTest
{
	using System;
    using System.Linq;
    using System.Reflection;
    using System.Drawing;
	using Teigha.Colors;
	using Teigha.DatabaseServices;
	using Teigha.Geometry;
	using Teigha.Runtime;
	using Teigha.GraphicsInterface;
	using Teigha.GraphicsSystem;


	partial class Test : TestCore
    {
        #region Viewport Geometry, Draw, etc

        partial class TestViewportGeometry : ViewportGeometry
        {
            /// <summary>
            /// Each geometry callback here only logs its arguments and returns false; none of them
            /// draws anything.
            /// </summary>
            public override bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message)
            {
                // All seven arguments go into one log line in parameter order, with points and
                // vectors shown through their ToString output.
                WriteLine(String.Format("ViewportGeometry.Text(position = {0}, normal = {1}, direction = {2}, height = {3}, width = {4}, oblique = {5}, message = {6})",
                                        position, normal, direction, height, width, oblique, message));
                return false;
            }
            public override bool WorldLine(Point3d startPoint, Point3d endPoint)
            {
                // Both end points are logged as given, and the segment is passed nowhere else.
                WriteLine(String.Format("ViewportGeometry.WorldLine(startPoint = {0}, endPoint = {1})",
                                        startPoint, endPoint));
                return false;
            }
            public override bool Xline(Point3d point1, Point3d point2)
            {
                // The two points are logged as they arrive, and no line through them is built or
                // stored.
                WriteLine(String.Format("ViewportGeometry.Xline(point1 = {0}, point2 = {1})",
                    point1, point2));
                return false;
            }
            public override bool DeviceContextPolygon(Point3dCollection points)
            {
                // Only the call name is logged. The points collection is never read, so its size
                // and contents do not appear in the log.
                WriteLine("ViewportGeometry.DeviceContextPolygon");
                return false;
            }
            public override bool DeviceContextPolyline(Point3dCollection points)
            {
                // As in DeviceContextPolygon, the points are ignored and only the name is written.
                WriteLine("ViewportGeometry.DeviceContextPolyline");
                return false;
            }
            /// <summary>
            /// Unlike Text, WorldLine and Xline, this override passes the format string and its
            /// arguments straight to WriteLine instead of formatting them first with String.Format.
            /// </summary>
            public override bool DeviceContextRasterImage(Point3d origin, Vector3d u, Vector3d v, Matrix2d pixel, ObjectId entityId, ImageOrg imageOrg, int imageWidth, int imageHeight, short imageColorDepth, bool transparency, ImageSource source, Vector3d unRotated, ImageOrg originalImage, Matrix2d unRotatedPixel, int unRotatedImageWidth, int unRotatedImageHeight)
            {
                // Only the origin, u, v and the entity handle are logged. The pixel matrices and
                // image sizes are ignored.
                WriteLine("ViewportGeometry.DeviceContextRasterImage origin = {0}, u = {1}, v = {2}, entityId = {3}",
                    origin, u, v, entityId.Handle);
                return false;
            }
            public override bool PolygonEye(Point3dCollection points)
            {
                // Eye-coordinate polygons are logged by name only, and their points are not read.
                WriteLine("ViewportGeometry.PolygonEye");
                return false;
            }
            public override bool PolylineEye(Point3dCollection points)
            {
                // Eye-coordinate polylines are logged by name only, the same as PolygonEye.
                WriteLine("ViewportGeometry.PolylineEye");
                return false;
            }
        }

        /// <summary>
        /// This stub viewport draw serves fixed answers: no dragging, no abort, 10 isolines,
        /// sequence number 1, and no viewport.
        /// </summary>
        class TestViewportDraw : ViewportDraw
        {
            /// <summary>
            /// This is created once in the constructor and returned by both Geometry and
            /// RawGeometry, so the two properties give the same object and every call through
            /// either one is logged the same way.
            /// </summary>
            private TestViewportGeometry _geom;
            /// <summary>
            /// The context and the traits below are built from the database passed to the
            /// constructor. That database is not kept in this class itself.
            /// </summary>
            private TestDrawContext _ctx;
            private SubEntityTraits _subents;
            /// <summary>
            /// This is fixed at construction and returned unchanged by the RegenType getter.
            /// </summary>
            private RegenType _regenType;
            /// <summary>
            /// The database is used only to build the draw context and the sub-entity traits, so a
            /// null database fails inside TestSubEntityTraits, where its current settings are read.
            /// </summary>
            public TestViewportDraw(Database db, RegenType rt)
            {
                _regenType = rt;
                _geom = new TestViewportGeometry();
                _ctx = new TestDrawContext(db);
                _subents = new TestSubEntityTraits(db);
            }

            /// <summary>
            /// Every pointer is reported as an invalid id, whatever its value.
            /// </summary>
            public override bool IsValidId(IntPtr id)
            {
                return false;
            }

            /// <summary>
            /// A fixed tolerance of 1e-9 is returned for every deviation type and point, which asks
            /// for very fine tessellation.
            /// </summary>
            public override double Deviation(DeviationType deviationType, Point3d pointOnCurve)
            {
                return 0.000000001;
            }

            /// <summary>
            /// The same TestViewportGeometry instance is returned on every read.
            /// </summary>
            public override ViewportGeometry Geometry
            {
                get
                {
                    return _geom;
                }
            }

            public override bool IsDragging
            {
                get
                {
                    return false;
                }
            }

            public override int NumberOfIsolines
            {
                get
                {
                    return 10;
                }
            }

            /// <summary>
            /// This returns the same _geom as Geometry, so raw geometry calls reach the same
            /// logging overrides.
            /// </summary>
            public override Geometry RawGeometry
            {
                get
                {
                    return _geom;
                }
            }

            public override bool RegenAbort
            {
                get
                {
                    return false;
                }
            }

            public override RegenType RegenType
            {
                get
                {
                    // Every read of this property is logged, so the log shows how often the regen
                    // type is queried.
                    WriteLine("RegenType is asked");
                    return _regenType;
                }
            }

            /// <summary>
            /// The one traits object from the constructor is returned on every read, so a value set
            /// by one caller is seen by the next caller.
            /// </summary>
            public override SubEntityTraits SubEntityTraits
            {
                get
                {
                    return _subents;
                }
            }

            /// <summary>
            /// The context's Database property returns the database that was given to this draw
            /// object's constructor.
            /// </summary>
            public override Context Context
            {
                get
                {
                    return _ctx;
                }
            }

            public override int SequenceNumber
            {
                get
                {
                    return 1;
                }
            }

            public override Teigha.GraphicsInterface.Viewport Viewport
            {
                get
                {
                    // Callers receive null here, and ViewportObjectId below returns ObjectId.Null.
                    return null;
                }
            }

            public override ObjectId ViewportObjectId
            {
                get
                {
                    return ObjectId.Null;
                }
            }
        }

        /// <summary>
        /// The world-draw counterpart of TestViewportDraw: the regen type it is given, a drawing
        /// context and sub-entity traits of its own for the database; the rest is the base's.
        /// </summary>
        class TestWorldDraw : WorldDraw
        {
            /// <summary>
            /// No geometry field is kept here, unlike in TestViewportDraw.
            /// </summary>
            private TestDrawContext _ctx;
            private SubEntityTraits _subents;
            private RegenType _regenType;
            /// <summary>
            /// Each TestWorldDraw gets its own context and traits, separate from those of any
            /// TestViewportDraw built on the same database.
            /// </summary>
            public TestWorldDraw(Database db, RegenType rt)
            {
                _regenType = rt;
                _ctx = new TestDrawContext(db);
                _subents = new TestSubEntityTraits(db);
            }

            /// <summary>
            /// Unlike the viewport version, this getter does not log, so world-draw queries of the
            /// regen type leave no trace in the output.
            /// </summary>
            public override RegenType RegenType
            {
                get
                {
                    return _regenType;
                }
            }

            /// <summary>
            /// This returns the single traits object created in the constructor, so trait changes
            /// persist across reads.
            /// </summary>
            public override SubEntityTraits SubEntityTraits
            {
                get
                {
                    return _subents;
                }
            }

            public override Context Context
            {
                get
                {
                    return _ctx;
                }
            }
        }

        /// <summary>
        /// TestViewportDraw and TestWorldDraw both use this as their draw context, and each of them
        /// creates a separate instance.
        /// </summary>
        private class TestDrawContext : Context
        {
            private Database _db;

            /// <summary>
            /// The context stores only the database; every other query below answers false.
            /// </summary>
            public TestDrawContext(Teigha.DatabaseServices.Database db)
                : base()
            {
                // The reference is kept as given, with no null check, so a null database would
                // simply be returned as null by Database.
                _db = db;
            }

            #region Context Members

            public override Teigha.DatabaseServices.Database Database
            {
                get
                {
                    return _db;
                }
            }

            /// <summary>
            /// Boundary clipping, plot generation and PostScript output are all reported as off, so
            /// callers that ask see none of these modes as active.
            /// </summary>
            public override bool IsBoundaryClipping
            {
                get
                {
                    return false;
                }
            }

            public override bool IsPlotGeneration
            {
                get
                {
                    return false;
                }
            }

            public override bool IsPostScriptOut
            {
                get
                {
                    return false;
                }
            }
            #endregion
        }

        /// <summary>
        /// Every trait is kept in a field behind a plain getter and setter, so a value set during
        /// drawing reads back unchanged. Layer flags, lights, entity setup and selection markers
        /// are logged and not stored.
        /// </summary>
        private class TestSubEntityTraits : SubEntityTraits
        {
            #region Private Members

            /// <summary>
            /// This colour index starts at 0, and the Color setter stores any short without a range
            /// check.
            /// </summary>
            private short _color;
            /// <summary>
            /// Draw flags start at 0, with no bits set, and are replaced whole by the setter.
            /// </summary>
            private int _drawFlags;
            private FillType _ft;
            private ObjectId _layer;
            private ObjectId _linetype;
            private LineWeight _lineWeight;
            /// <summary>
            /// _mapper, _plotStyleDescriptor, _sectionable, _selectionOnlyGeometry, _visualStyle
            /// and _selectionFlags are never assigned in the constructor, so they read back as
            /// their type defaults until a setter runs.
            /// </summary>
            private Mapper _mapper;
            private double _lineTypeScale;
            private ObjectId _material;
            private Teigha.DatabaseServices.PlotStyleDescriptor _plotStyleDescriptor;
            private bool _sectionable;
            private bool _selectionOnlyGeometry;
            private ShadowFlags _shadowFlags;
            private double _thickness;
            private Teigha.Colors.EntityColor _trueColor;
            private Teigha.Colors.Transparency _transparency;
            private ObjectId _visualStyle;
            private SelectionFlags _selectionFlags;

            #endregion Private Members

            /// <summary>
            /// Layer, linetype, line weight, linetype scale and material start from the database's
            /// current settings. The other fields keep their defaults until set.
            /// </summary>
            public TestSubEntityTraits(Database db)
            {
                _drawFlags = 0;
                _color = 0;
                // Fill starts as FillAlways and shadows as ignored, so nothing else has to set
                // them before drawing.
                _ft = FillType.FillAlways;
                // These reads go through db, so a null database throws a NullReferenceException
                // here. The values are copied into fields at construction, and later changes to
                // the database's current settings do not reach this object.
                _layer = db.Clayer;
                _linetype = db.Celtype;
                _lineWeight = db.Celweight;
                _lineTypeScale = db.Celtscale;
                _material = db.Cmaterial;
                _shadowFlags = ShadowFlags.ShadowsIgnore;
                // Thickness starts at 0 and is not taken from the database.
                _thickness = 0;
                // The colour and transparency start values are fixed numbers passed to the
                // EntityColor and Transparency constructors. Neither comes from the database, and
                // neither is checked here.
                _trueColor = new EntityColor((Teigha.Colors.ColorMethod)200);
                _transparency = new Teigha.Colors.Transparency((byte)12);
            }

            #region SubEntityTraits Members

            /// <summary>
            /// These overrides only log their arguments and keep no state.
            /// </summary>
            protected override void SetLayerFlags(DrawableTraits.LayerFlags flags)
            {
                TestCore.WriteLine("SubEntityTraitsDumper.SetLayerFlags(flags = {0})", flags);
            }

            public override void AddLight(Teigha.DatabaseServices.ObjectId lightId)
            {
                // The light id is formatted through ToString. No list of lights is kept, so an
                // added light cannot be read back from this object.
                TestCore.WriteLine("SubEntityTraitsDumper.AddLight(lightId = {0})", lightId.ToString());
            }

            public override void SetupForEntity(Teigha.DatabaseServices.Entity entity)
            {
                // entity.ToString() is called directly, so a null entity throws here before
                // anything is logged.
                TestCore.WriteLine("SubEntityTraitsDumper.SetupForEntity(entity = {0})", entity.ToString());
            }

            /// <summary>
            /// The stored value is returned as is, and the setter makes no range check on the
            /// index.
            /// </summary>
            public override short Color
            {
                get
                {
                    return _color;
                }
                set
                {
                    _color = value;
                }
            }

            public override int DrawFlags
            {
                get
                {
                    return _drawFlags;
                }
                set
                {
                    _drawFlags = value;
                }
            }

            /// <summary>
            /// This starts as FillAlways from the constructor, and any later assignment replaces
            /// it.
            /// </summary>
            public override FillType FillType
            {
                get
                {
                    return _ft;
                }
                set
                {
                    _ft = value;
                }
            }

            /// <summary>
            /// This starts as the database's current layer. Setting it changes only this field and
            /// never the database.
            /// </summary>
            public override Teigha.DatabaseServices.ObjectId Layer
            {
                get
                {
                    return _layer;
                }
                set
                {
                    _layer = value;
                }
            }

            public override Teigha.DatabaseServices.ObjectId LineType
            {
                get
                {
                    return _linetype;
                }
                set
                {
                    _linetype = value;
                }
            }

            /// <summary>
            /// Zero or negative scales are accepted and returned unchanged.
            /// </summary>
            public override double LineTypeScale
            {
                get
                {
                    return _lineTypeScale;
                }
                set
                {
                    _lineTypeScale = value;
                }
            }

            public override LineWeight LineWeight
            {
                get
                {
                    return _lineWeight;
                }
                set
                {
                    _lineWeight = value;
                }
            }

            /// <summary>
            /// The constructor leaves this unset, so it reads back as the default until assigned.
            /// </summary>
            public override Mapper Mapper
            {
                get
                {
                    return _mapper;
                }
                set
                {
                    _mapper = value;
                }
            }

            public override Teigha.DatabaseServices.ObjectId Material
            {
                get
                {
                    return _material;
                }
                set
                {
                    _material = value;
                }
            }

            /// <summary>
            /// This is not set in the constructor, so it holds its default until assigned.
            /// </summary>
            public override PlotStyleDescriptor PlotStyleDescriptor
            {
                get
                {
                    return _plotStyleDescriptor;
                }
                set
                {
                    _plotStyleDescriptor = value;
                }
            }

            public override bool Sectionable
            {
                get
                {
                    return _sectionable;
                }
                set
                {
                    _sectionable = value;
                }
            }

            public override bool SelectionOnlyGeometry
            {
                get
                {
                    return _selectionOnlyGeometry;
                }
                set
                {
                    _selectionOnlyGeometry = value;
                }
            }

            /// <summary>
            /// This starts as ShadowsIgnore, and a caller may overwrite it.
            /// </summary>
            public override ShadowFlags ShadowFlags
            {
                get
                {
                    return _shadowFlags;
                }
                set
                {
                    _shadowFlags = value;
                }
            }

            public override double Thickness
            {
                get
                {
                    return _thickness;
                }
                set
                {
                    _thickness = value;
                }
            }

            /// <summary>
            /// This holds the EntityColor built in the constructor until a caller replaces it.
            /// </summary>
            public override Teigha.Colors.EntityColor TrueColor
            {
                get
                {
                    return _trueColor;
                }
                set
                {
                    _trueColor = value;
                }
            }

            /// <summary>
            /// This holds the Transparency built in the constructor until a caller replaces it.
            /// </summary>
            public override Teigha.Colors.Transparency Transparency
            {
                get
                {
                    return _transparency;
                }
                set
                {
                    _transparency = value;
                }
            }

            public override ObjectId VisualStyle
            {
                get
                {
                    return _visualStyle;
                }
                set
                {
                    _visualStyle = value;
                }
            }

            /// <summary>
            /// This is not set in the constructor, so it holds the default SelectionFlags value
            /// until assigned.
            /// </summary>
            public override SelectionFlags SelectionFlags
            {
                get
                {
                    return _selectionFlags;
                }
                set
                {
                    _selectionFlags = value;
                }
            }

            /// <summary>
            /// Selection markers are logged and not stored.
            /// </summary>
            public override void SetSelectionMarker(nint sm)
            {
                TestCore.WriteLine("SetSelectionMarker({0})", sm);
            }
            #endregion SubEntityTraits Members
        }
        #endregion
        
        #region PolyPolygon

        /// <summary>
        /// This drawable exists only to issue a single PolyPolygon call. Its Id and IsPersistent
        /// getters throw, so any code that reads them will fail.
        /// </summary>
        public class TestDrawableForPolyPolygon : Drawable
        {
            public override bool IsPersistent
            {
                get
                {
                    throw new System.NotImplementedException();
                }
            }

            public override ObjectId Id
            {
                get
                {
                    throw new System.NotImplementedException();
                }
            }

            /// <summary>
            /// No traits are changed, and 0 is returned.
            /// </summary>
            protected override int SubSetAttributes(DrawableTraits traits)
            {
                return 0;
            }

            protected override void SubViewportDraw(ViewportDraw vd)
            {
            }

            /// <summary>
            /// 0 is returned, and the ViewportDraw argument is not used.
            /// </summary>
            protected override int SubViewportDrawLogicalFlags(ViewportDraw vd)
            {
                return 0;
            }
           
            /// <summary>
            /// This draws everything in the world pass and returns false. SubViewportDraw is empty,
            /// so no further geometry is added per viewport.
            /// </summary>
            protected override bool SubWorldDraw(WorldDraw wd)
            {
                // Each entry is the number of points in one polygon, taken in order from pts: the
                // first 10 points, then the next 5, then the last 1.
                UInt32Collection numberPointsCollection = new UInt32Collection();
                numberPointsCollection.Add(10);
                numberPointsCollection.Add(5);
                // The third polygon has one point, a lone vertex, which the loops below place at
                // the origin.
                numberPointsCollection.Add(1);

                // The polygons are rows of points at y = -2, y = -1 and y = 0, so the last polygon
                // is the single point (0, 0, 0).
                Point3dCollection pts = new Point3dCollection();
                // Each loop bound equals one of the counts added above, 10, 5 and 1, which keeps
                // the sum at 16.
                for (int i = 0; i < 10; i++)
                {
                    pts.Add(new Point3d(i, -2, 0));
                }
                for (int i = 0; i < 5; i++)
                {
                    pts.Add(new Point3d(i, -1, 0));
                }
                // This loop runs exactly once, for i = 0, so it adds only (0, 0, 0).
                for (int i = 0; i < 1; i++)
                {
                    pts.Add(new Point3d(i, 0, 0));
                }

                // These counts split ptsEdgeStyle into three runs of 4, 5 and 6 points, matching
                // the three blocks of Add calls below.
                UInt32Collection NumberPointsCollectionEdgeStyle = new UInt32Collection();
                NumberPointsCollectionEdgeStyle.Add(4);
                NumberPointsCollectionEdgeStyle.Add(5);
                NumberPointsCollectionEdgeStyle.Add(6);

                Point3dCollection ptsEdgeStyle = new Point3dCollection();
                // This is a 4-point diamond centred on the origin, with a half-width of 0.5.
                ptsEdgeStyle.Add(new Point3d(-0.5, 0.0, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.0, -0.5, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.5, 0.0, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.0, 0.5, 0.0));

                // This run has 5 points; the 6-point run below repeats its first three points.
                ptsEdgeStyle.Add(new Point3d(-0.5, -0.5, 0.0));
                // The run goes up the left edge from (-0.5, -0.5) to (-0.5, 0.5), down to (0,
                // 0.25), up to (0.5, 0.5) and down the right side to (0.5, -0.5). The result is a
                // square whose top edge dips to a notch.
                ptsEdgeStyle.Add(new Point3d(-0.5, 0.5, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.0, 0.25, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.5, 0.5, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.5, -0.5, 0.0));

                // After the shared first three points, this run goes from (0.5, 0.5) in to (0,
                // -0.25) and back out to (0.5, -0.5), so a wedge is cut into the right half.
                ptsEdgeStyle.Add(new Point3d(-0.5, -0.5, 0.0));
                ptsEdgeStyle.Add(new Point3d(-0.5, 0.5, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.0, 0.25, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.5, 0.5, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.0, -0.25, 0.0));
                ptsEdgeStyle.Add(new Point3d(0.5, -0.5, 0.0));

                // These are RGB fill colours in polygon order: green for the 10-point row, blue
                // for the 5-point row and red for the single point.
                EntityColorCollection colors = new EntityColorCollection();
                colors.Add(new EntityColor(0, 255, 0));
                colors.Add(new EntityColor(0, 0, 255));
                colors.Add(new EntityColor(255, 0, 0));

                EntityColorCollection EdgeColorCollection = new EntityColorCollection();
                // The edge colours are red, green and blue, so each polygon's edge colour differs
                // from its fill colour. For example, the first polygon is filled green and edged
                // red.
                EdgeColorCollection.Add(new EntityColor(255, 0, 0));
                EdgeColorCollection.Add(new EntityColor(0, 255, 0));
                EdgeColorCollection.Add(new EntityColor(0, 0, 255));

                // The transparency entries are in polygon order, so the first polygon gets 192,
                // the second 128 and the third 96.
                TransparencyCollection TransparencyCollection = new TransparencyCollection();
                TransparencyCollection.Add(new Transparency(192));
                TransparencyCollection.Add(new Transparency(128));
                TransparencyCollection.Add(new Transparency(96));

                LinetypeCollection linetypes = null;

                // The two count lists must each sum to the length of their point list: 10 + 5 + 1
                // = 16 points in pts, and 4 + 5 + 6 = 15 points in ptsEdgeStyle. The colour, edge
                // colour and transparency lists each hold one entry per polygon, so all three have
                // exactly three entries. Linetypes are passed as null, so no per-polygon linetype
                // is supplied.
                wd.Geometry.PolyPolygon(numberPointsCollection, pts, NumberPointsCollectionEdgeStyle, ptsEdgeStyle, colors, linetypes, EdgeColorCollection, TransparencyCollection);
                return false;
            }
        }

        /// <summary>
        /// This holds every object one rendering run needs. They are created in InitializeTest and
        /// released in DeinitializeTest, and all fields stay null until InitializeTest runs, so
        /// calling DoTest or DeinitializeTest first throws a NullReferenceException.
        /// </summary>
        class PolyPolygonTest
        {
            /// <summary>
            /// DeinitializeTest disposes this database, so the caller must not use it after the run
            /// has ended.
            /// </summary>
            Database db = null;
            Transaction tr = null;

            GsModule graphicsModule = null;
            Device graphicsDevice = null;
            ContextForDbDatabase ctx = null;
            LayoutHelperDevice helperDevice = null;

            /// <summary>
            /// This opens a transaction that stays open until DeinitializeTest commits it, so the
            /// two calls must always be paired.
            /// </summary>
            public void InitializeTest(Database db)
            {
                // The database is stored before the transaction starts so that DeinitializeTest
                // can dispose the two together in the right order.
                this.db = db;
                this.tr = db.TransactionManager.StartTransaction();

                // The module is cast directly, so a failed load or a module of another type throws
                // here.
                graphicsModule = (GsModule)(SystemObjects.DynamicLinker.LoadModule(
                    "WinGLES2.txv", false, true));

                // The device is created from the loaded module, so it is disposed before the
                // module in DeinitializeTest.
                graphicsDevice = graphicsModule.CreateBitmapDevice();

                // Each property is set only if the device reports it, so devices without that
                // property are left unchanged.
                using (var props = graphicsDevice.Properties)
                {
                    if (props.Contains("PrecisionMode"))
                        props.AtPut("PrecisionMode", new RxVariant(true));
                    if (props.Contains("UseVisualStyles"))
                        props.AtPut("UseVisualStyles", new RxVariant(false)); // disable silhouette
                }

                // The context is built on the same database that the transaction was started on.
                ctx = new ContextForDbDatabase(db);
                // This is an opaque-free grey with alpha 0 and RGB 100, 100, 100.
                ctx.PaletteBackground = System.Drawing.Color.FromArgb(0, 100, 100, 100);
                // This is set before SetupActiveLayoutViews, which is given this context.
                ctx.UseGsModel = true;
                // This must follow the context setup above, because the helper builds its views
                // from ctx.
                helperDevice = LayoutHelperDevice.SetupActiveLayoutViews(graphicsDevice, ctx);

                // The device is sized to 400 by 400 units before any view is drawn.
                graphicsDevice.OnSize(new Extents2d(0, 0, 400, 400));
            }

            /// <summary>
            /// ViewAt(0) relies on SetupActiveLayoutViews having created at least one view, so
            /// InitializeTest must run first.
            /// </summary>
            public void DoTest()
            {
                // Only the first view receives the drawable, and any other views are left
                // untouched.
                View view = graphicsDevice.ViewAt(0);

                // A new drawable is made on each call, so calling DoTest twice adds a second
                // drawable to the same view.
                TestDrawableForPolyPolygon drawable = new TestDrawableForPolyPolygon();
                view.Add(drawable);
                // The zoom runs after Add so that the extents include the drawable.
                new AbstractViewPE(view).ZoomExtents();
            }

            /// <summary>
            /// Teardown runs in reverse order of setup: the layout helper, the context, the device
            /// and then the module. After those, the transaction is committed and disposed before
            /// the database, because it was started from that database.
            /// </summary>
            public void DeinitializeTest()
            {
                helperDevice.Dispose();
                ctx.Dispose();
                graphicsDevice.Dispose();
                graphicsModule.Dispose();

                // DoTest writes nothing to the database, so this commit stores no changes made by
                // this class. It only closes the transaction that InitializeTest opened.
                this.tr.Commit();
                this.tr.Dispose();
                this.db.Dispose();
            }
        }

        #endregion

        #region Dwg -> Dxf Filers
        /// <summary>
        /// Every read logs the call and returns a default value: 0, false, null or a
        /// default-constructed struct. Every write logs the method name with its value.
        /// </summary>
        private class TestDwgFiler : DwgFiler
        {
            /// <summary>
            /// The FilerType getter compares against this and then sets it to the text it logs, so
            /// that line is written just once per filer.
            /// </summary>
            string fileType = "";
            /// <summary>
            /// This holds the last DwgVersion text that was logged, and the DwgVersion getter
            /// compares against it to decide whether to log.
            /// </summary>
            string fileVersion = "";
            /// <summary>
            /// The database argument is neither used nor stored.
            /// </summary>
            public TestDwgFiler(Database db)
            {
            }
            public override nint ReadAddress()
            {
                WriteLine(string.Format("DwgFiler.ReadAddress", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override byte[] ReadBinaryChunk()
            {
                WriteLine(string.Format("DwgFiler.ReadBinaryChunk", Array.Empty<object>()), Array.Empty<object>());
                return null;
            }
            public override bool ReadBoolean()
            {
                WriteLine(string.Format("DwgFiler.ReadBoolean", Array.Empty<object>()), Array.Empty<object>());
                return false;
            }
            public override byte ReadByte()
            {
                WriteLine(string.Format("DwgFiler.ReadByte", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            /// <summary>
            /// The caller's buffer is left untouched, so it keeps whatever bytes it held before the
            /// call.
            /// </summary>
            public override void ReadBytes(byte[] value)
            {
                WriteLine(string.Format("DwgFiler.ReadBytes", Array.Empty<object>()), Array.Empty<object>());
            }
            public override double ReadDouble()
            {
                WriteLine(string.Format("DwgFiler.ReadDouble", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            /// <summary>
            /// new Handle() is the struct's default value, and the same default is returned on
            /// every call.
            /// </summary>
            public override Handle ReadHandle()
            {
                WriteLine(string.Format("DwgFiler.ReadHandle", Array.Empty<object>()), Array.Empty<object>());
                return new Handle();
            }
            public override ObjectId ReadHardOwnershipId()
            {
                WriteLine(string.Format("DwgFiler.ReadHardOwnershipId", Array.Empty<object>()), Array.Empty<object>());
                return new ObjectId();
            }
            public override ObjectId ReadHardPointerId()
            {
                WriteLine(string.Format("DwgFiler.ReadHardPointerId", Array.Empty<object>()), Array.Empty<object>());
                return new ObjectId();
            }
            public override short ReadInt16()
            {
                WriteLine(string.Format("DwgFiler.ReadInt16", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override int ReadInt32()
            {
                WriteLine(string.Format("DwgFiler.ReadInt32", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override long ReadInt64()
            {
                WriteLine(string.Format("DwgFiler.ReadInt64", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            /// <summary>
            /// A default Point2d has both coordinates at 0, and the log label here is
            /// "DwgFiler.Point2d", without the Read prefix.
            /// </summary>
            public override Point2d ReadPoint2d()
            {
                WriteLine(string.Format("DwgFiler.Point2d", Array.Empty<object>()), Array.Empty<object>());
                return new Point2d();
            }
            public override Point3d ReadPoint3d()
            {
                WriteLine(string.Format("DwgFiler.Point3d", Array.Empty<object>()), Array.Empty<object>());
                return new Point3d();
            }
            public override Scale3d ReadScale3d()
            {
                WriteLine(string.Format("DwgFiler.Scale3d", Array.Empty<object>()), Array.Empty<object>());
                return new Scale3d();
            }
            public override ObjectId ReadSoftOwnershipId()
            {
                WriteLine(string.Format("DwgFiler.ReadSoftOwnershipId", Array.Empty<object>()), Array.Empty<object>());
                return new ObjectId();
            }
            public override ObjectId ReadSoftPointerId()
            {
                WriteLine(string.Format("DwgFiler.ReadSoftPointerId", Array.Empty<object>()), Array.Empty<object>());
                return new ObjectId();
            }
            /// <summary>
            /// This returns null rather than an empty string, so callers that use the result
            /// directly must check for null.
            /// </summary>
            public override string ReadString()
            {
                WriteLine(string.Format("DwgFiler.ReadString", Array.Empty<object>()), Array.Empty<object>());
                return null;
            }
            public override ushort ReadUInt16()
            {
                WriteLine(string.Format("DwgFiler.ReadUInt16", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override uint ReadUInt32()
            {
                WriteLine(string.Format("DwgFiler.ReadUInt32", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override ulong ReadUInt64()
            {
                WriteLine(string.Format("DwgFiler.ReadUInt64", Array.Empty<object>()), Array.Empty<object>());
                return 0;
            }
            public override Vector2d ReadVector2d()
            {
                WriteLine(string.Format("DwgFiler.ReadVector2d", Array.Empty<object>()), Array.Empty<object>());
                return new Vector2d();
            }
            public override Vector3d ReadVector3d()
            {
                WriteLine(string.Format("DwgFiler.ReadVector3d", Array.Empty<object>()), Array.Empty<object>());
                return new Vector3d();
            }
            public override void ResetFilerStatus()
            {
                WriteLine(string.Format("DwgFiler.ResetFilerStatus", Array.Empty<object>()), Array.Empty<object>());
            }
            /// <summary>
            /// Neither offset nor method is used, and Position still reports 0 afterwards.
            /// </summary>
            public override void Seek(long offset, int method)
            {
                WriteLine(string.Format("DwgFiler.Seek", Array.Empty<object>()), Array.Empty<object>());
            }
            /// <summary>
            /// MethodInfo.GetCurrentMethod().Name gives this method's own name, so WriteInt32(42),
            /// for example, logs as "WriteInt32 = 42". The same pattern runs through the writers
            /// below.
            /// </summary>
            public override void WriteAddress(nint value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteBinaryChunk(byte[] chunk)
            {
                // Only a fixed label is logged. The chunk's contents and length are not.
                WriteLine(string.Format("DwgFiler.WriteBinaryChunk = ", Array.Empty<object>()), Array.Empty<object>());
            }
            public override void WriteBoolean(bool value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteByte(byte value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            /// <summary>
            /// The byte array is formatted with its ToString result, not its contents.
            /// </summary>
            public override void WriteBytes(byte[] value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteDouble(double value)
            {
                WriteLine(string.Format("DwgFiler.WriteByte = {0}", value.ToString()), Array.Empty<object>());
            }
            public override void WriteHandle(Handle value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteHardOwnershipId(ObjectId value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteHardPointerId(ObjectId value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteInt16(short value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteInt32(int value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteInt64(long value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WritePoint2d(Point2d value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WritePoint3d(Point3d value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteScale3d(Scale3d value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteSoftOwnershipId(ObjectId value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteSoftPointerId(ObjectId value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteString(string value)
            {
                // Remove curly brackets because they are not allowed in TS for DWG
                string stringValue = value.Replace("{", " ");
                // Each brace becomes one space, so the text keeps its length. For example, "a{b}"
                // logs as "WriteString = a b ". A null value throws at the first Replace.
                stringValue = stringValue.Replace("}", " ");
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, stringValue), Array.Empty<object>());
            }
            public override void WriteUInt16(ushort value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteUInt32(uint value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteUInt64(ulong value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteVector2d(Vector2d value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override void WriteVector3d(Vector3d value)
            {
                WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, value.ToString()), Array.Empty<object>());
            }
            public override FullDwgVersion DwgVersion
            {
                get
                {
                    // The version is logged only when its string differs from the last one seen,
                    // so repeated reads of the same version write a single banner.
                    if (fileVersion != base.DwgVersion.ToString())
                    {
                        fileVersion = base.DwgVersion.ToString();
                        int ver = base.DwgVersion.GetHashCode();
                        WriteLine(string.Format("----------------------------------------"));
                        // Inside a property getter, GetCurrentMethod().Name is the accessor's
                        // name, so this line starts with "get_DwgVersion = " followed by the
                        // version text.
                        WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, fileVersion, ver.ToString()), Array.Empty<object>());
                        WriteLine(string.Format("----------------------------------------"));
                    }
                    // The return value is read again from base.DwgVersion and not rebuilt from the
                    // stored string.
                    return base.DwgVersion;
                }
            }
            /// <summary>
            /// Both the getter and the setter only log. The getter always reports OK, and any
            /// assigned status is discarded.
            /// </summary>
            public override ErrorStatus FilerStatus
            {
                get
                {
                    // This logs "get_FilerStatus", the getter's own method name, on every read.
                    WriteLine(string.Format("{0}", MethodInfo.GetCurrentMethod().Name), Array.Empty<object>());
                    return ErrorStatus.OK;
                }

                set
                {
                    // This logs "set_FilerStatus" each time a status is assigned.
                    WriteLine(string.Format("{0}", MethodInfo.GetCurrentMethod().Name), Array.Empty<object>());
                }
            }
            public override FilerType FilerType
            {
                get
                {
                    // fileType is set to the same string it is compared with, so this line is
                    // logged only on the first read of the property.
                    if (fileType != FilerType.CopyFiler.ToString())
                    {
                        fileType = FilerType.CopyFiler.ToString();
                        // The logged line reads "get_FilerType = CopyFiler", because the enum's
                        // ToString gives the member name.
                        WriteLine(string.Format("{0} = {1}", MethodInfo.GetCurrentMethod().Name, fileType), Array.Empty<object>());
                    }
                    return FilerType.IdFiler;
                }
            }

            /// <summary>
            /// This always reports position 0, whatever Seek was called with.
            /// </summary>
            public override long Position
            {
                get
                {
                    // This logs "get_Position" on every read, whatever Seek was called with
                    // before.
                    WriteLine(string.Format("{0}", MethodInfo.GetCurrentMethod().Name), Array.Empty<object>());
                    return 0;
                }
            }
        }

        #endregion
    }
}
