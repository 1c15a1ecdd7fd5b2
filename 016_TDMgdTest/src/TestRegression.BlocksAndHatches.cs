/*
 * Regression tests in the partial TestRegression class, each run as its own method. Most of them
 * follow one pattern: open a sample drawing or create a database, start a transaction, modify or
 * create entities, tables, hatches, styles or blocks, check the result with Assert, commit, and
 * often write the result with SaveAs under a name prefix. Expected failures are tested by calling
 * the operation and then throwing a marker exception inside the same try. The catch compares the
 * caught message with the expected error text and rethrows anything else, so an operation that
 * succeeds when it should fail also ends the test.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.Runtime;
using System;
using System.IO;
using Teigha;
using Exception = System.Exception;

namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        /// <summary>
        /// Each curve in the current space is converted to a Ge curve and rebuilt in four ways:
        /// plain, with a normal, as an Arc and as a Circle. Every result goes into paper space, and
        /// each kind is moved by its own offset so the copies can be told apart in the saved file.
        /// </summary>
        void CurveConversion_12088_Test()
        {
            string sDwgFile = GetFileForRead("Entities.dwg");
            using (Database localDb = CreateDatabase(false, false))
            {
                localDb.ReadDwgFile(sDwgFile, FileOpenMode.OpenForReadAndAllShare, false, "");
                // This is an arbitrary tilted normal, passed only to the overloads that take a
                // normal (the second rebuilt curve and the circle).
                Vector3d normal = new Vector3d(0.5, 0.9, .1);
                // There is one displacement per kind of result: (+100,+100) plain, (-100,-100)
                // with normal, (+100,-100) arc and (-100,+100) circle.
                Matrix3d xfrm3d_1 = Matrix3d.Displacement(new Vector3d(100.0, 100.0, 0.0));
                Matrix3d xfrm3d_2 = Matrix3d.Displacement(new Vector3d(-100.0, -100.0, 0.0));
                Matrix3d xfrm3d_3 = Matrix3d.Displacement(new Vector3d(100.0, -100.0, 0.0));
                Matrix3d xfrm3d_4 = Matrix3d.Displacement(new Vector3d(-100.0, 100, 0.0));

                using (Transaction t = localDb.TransactionManager.StartTransaction())
                {
                    // Only btr is iterated; everything new is appended to btr_ps.
                    using (BlockTable bt = (BlockTable)t.GetObject(localDb.BlockTableId, OpenMode.ForRead))
                    using (BlockTableRecord btr_ps = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.PaperSpace], OpenMode.ForWrite, false))
                    using (BlockTableRecord btr = (BlockTableRecord)t.GetObject(localDb.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        foreach (var objId in btr)
                        {   // Act on each entity
                            // Each object is opened ForWrite, although the loop only reads from
                            // it.
                            using (DBObject obj = t.GetObject(objId, OpenMode.ForWrite))
                            {
                                if (obj is Curve)
                                {
                                    Curve curve = (Curve)obj;
                                    if (obj is Leader)
                                    {
                                        // If GetGeCurve on a Leader returns normally, the marker
                                        // exception is caught by this same catch. Its message is
                                        // not "eNotImplementedYet", so it is rethrown. Only the
                                        // expected error reaches continue, which skips the
                                        // conversions below.
                                        try { curve.GetGeCurve(); throw new Exception(string.Format("Wrong type exception must be thrown")); }
                                        catch (Exception ex) { if (ex.Message != String.Format("eNotImplementedYet")) { throw new Exception(ex.Message); } continue; }
                                    }
                                    else
                                    {
                                        Curve3d geCurve = curve.GetGeCurve();

                                        // CreateFromGeCurve without a normal. The new entity must
                                        // be appended and registered with the transaction before
                                        // TransformBy.
                                        Curve modelSpaceCrv = Curve.CreateFromGeCurve(geCurve);
                                        btr_ps.AppendEntity(modelSpaceCrv);
                                        t.AddNewlyCreatedDBObject(modelSpaceCrv, true);
                                        modelSpaceCrv.TransformBy(xfrm3d_1);

                                        Curve modelSpaceCrv1 = Curve.CreateFromGeCurve(geCurve, normal);
                                        btr_ps.AppendEntity(modelSpaceCrv1);
                                        t.AddNewlyCreatedDBObject(modelSpaceCrv1, true);
                                        modelSpaceCrv1.TransformBy(xfrm3d_2);

                                        // A blank Arc is always appended below, even when
                                        // SetFromGeCurve threw, so every curve adds exactly one
                                        // arc.
                                        Arc arc = new Arc();
                                        if (obj is Arc)
                                        {
                                            // Only an open Ge curve taken from an Arc entity may
                                            // set the arc. A closed one (for example a full
                                            // circular arc) must fail with eWrongObjectType.
                                            if (geCurve.IsClosed())
                                            {
                                                try { arc.SetFromGeCurve(geCurve); throw new Exception(String.Format("Wrong type exception must be thrown")); }
                                                catch (Exception ex) { if (ex.Message != String.Format("eWrongObjectType")) { throw new Exception(ex.Message); } }
                                            }
                                            else
                                                arc.SetFromGeCurve(geCurve);
                                        }
                                        else
                                        {
                                            // A curve from any non-Arc entity must be rejected by
                                            // Arc.SetFromGeCurve with eWrongObjectType. The marker
                                            // message never matches, so success is rethrown.
                                            try { arc.SetFromGeCurve(geCurve); throw new Exception(String.Format("Wrong type exception must be thrown")); }
                                            catch (Exception ex) { if (ex.Message != String.Format("eWrongObjectType")) { throw new Exception(ex.Message); } }
                                        }

                                        btr_ps.AppendEntity(arc);
                                        t.AddNewlyCreatedDBObject(arc, true);
                                        arc.TransformBy(xfrm3d_3);

                                        Circle cir = new Circle();
                                        if (obj is Circle)
                                            cir.SetFromGeCurve(geCurve, normal);
                                        else
                                        {
                                            // For curves that are not Circle entities, success is
                                            // tolerated only when the Ge curve is closed. An open
                                            // curve that converts without error throws the marker,
                                            // which is rethrown. eWrongObjectType is accepted in
                                            // either case.
                                            try { cir.SetFromGeCurve(geCurve, normal); if (!geCurve.IsClosed()) throw new Exception(String.Format("Wrong type exception must be thrown")); }
                                            catch (Exception ex) { if (ex.Message != String.Format("eWrongObjectType")) { throw new Exception(ex.Message); } }
                                        }
                                        btr_ps.AppendEntity(cir);
                                        t.AddNewlyCreatedDBObject(cir, true);
                                        cir.TransformBy(xfrm3d_4);

                                    }
                                }
                            }
                        }
                    }
                    // Changes are committed before SaveAs so that the new paper space entities are
                    // in the written file.
                    t.Commit();
                }
                SaveAs(localDb, "CurveConversion_12088_Test_");
            }
        }

        /// <summary>
        /// The test is skipped silently when the solid modeler is not available. It asks for a
        /// section through a box using a plane that is expected to miss it. The call may either
        /// return normally or fail with the standard .NET InvalidOperationException message. Any
        /// other error is rethrown.
        /// </summary>
        void SectionAndSolid3dNotIntersected_13240_Test()
        {
            if (!TestAux.CheckSpaModeler())
            {
                return;
            }
            using (Database localDb = CreateDatabase(true, false))
            {
                using (Transaction t = localDb.TransactionManager.StartTransaction())
                {
                    // The space record is opened through ObjectId.GetObject inside the running
                    // transaction. Its wrapper is released in the finally block whatever the
                    // section call does.
                    BlockTableRecord btr = (BlockTableRecord)localDb.CurrentSpaceId.
                                                                         GetObject(OpenMode.ForWrite);
                    try
                    {
                        Solid3d oSld = new Solid3d();
                        oSld.CreateBox(2.0d, 2.0d, 2.0d);
                        btr.AppendEntity(oSld);
                        t.AddNewlyCreatedDBObject(oSld, true);
                        // The box is moved 10 units along X, while the cutting plane lies at z =
                        // -3 with a +Z normal. The section query therefore targets a solid the
                        // plane is meant not to cross.
                        oSld.TransformBy(Matrix3d.Displacement(new Vector3d(10.0, 0.0, 0.0)));
                        try {
                            Plane oPlane = new Plane(new Point3d(0.0d, 0.0d, -3.0d), new Vector3d(0.0d, 0.0d, 1.0d));
                            oSld.GetSection(oPlane);
                        }
                        catch (Exception ex) { if (ex.Message != String.Format("Operation is not valid due to the current state of the object.")) { throw new Exception(ex.Message); } }
                    }
                    finally
                    {
                        if (btr != null)
                            btr.Dispose();
                    }
                    t.Commit();
                }
            }
        }


        /// <summary>
        /// Loads the GripPoints module and registers GripTestOverrule on the Arc class with
        /// overruling switched on. It then checks that grip queries on an arc return the overrule's
        /// single grip, including its tooltip, position and hot/hover replies.
        /// </summary>
        void GripOverrule_12403_Test()
        {
            SystemObjects.DynamicLinker.LoadApp("GripPoints", false, false);

            using (Database localDb = CreateDatabase(true, true))
            {
                TransactionManager tm = localDb.TransactionManager;
                using (tm.StartTransaction())                        // Start a transaction
                {
                    ObjectId spaceId = localDb.CurrentSpaceId;      // Get the current space and open it
                    BlockTableRecord msBtr = (BlockTableRecord)spaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        // Arc(center, radius, startAngle, endAngle) gives a radius 2 arc around
                        // (2,2) from 1 to 2 radians.
                        using (Arc arc = new Arc(new Point3d(2.0, 2.0, 0.0), 2.0, 1.0, 2.0))// Create arc
                        {
                            msBtr.AppendEntity(arc);                        // Add arc to the space/transaction
                            tm.AddNewlyCreatedDBObject(arc, true);
                            // Add grippoints
                            GripTestOverrule.overrule = new GripTestOverrule();
                            // The overrule is registered for the Arc runtime class, but it only
                            // takes effect once the global Overruling switch is turned on in the
                            // next line.
                            Overrule.AddOverrule(RXObject.GetClass(typeof(Arc)), GripTestOverrule.overrule, true);
                            Overrule.Overruling = true;
                            GripDataCollection grDataCollectionRet = new GripDataCollection();
                            // The function will return enumerator for all found grippoints
                            arc.GetGripPoints(grDataCollectionRet, 0.12059, 0x5,
                                              new Vector3d(-0.57735, -0.57735, 0.57735), GetGripPointsFlags.GripPointsOnly);
                            WriteLine("grDataCollectionRet.Count {0}", grDataCollectionRet.Count);
                            // Exactly one grip is expected, regardless of the arc's own geometry.
                            Assert(1 == grDataCollectionRet.Count);
                            GripData grData = grDataCollectionRet[0];
                            string tooltip = grData.CallTooltip();
                            Assert("TestTooltip" == tooltip);
                            // (10,0,0) is not on this arc (centre (2,2), radius 2), so this point
                            // can only come from the registered overrule's grip data.
                            Assert(new Point3d(10, 0, 0) == grData.GripPoint);
                            GripData.ReturnValue hot = grData.CallHotGrip(new ObjectId(), GripData.Context.GripActivated);
                            GripData.ReturnValue hover = grData.CallHoverGrip(new ObjectId(), GripData.Context.GripActivated);
                            Assert(hot == GripData.ReturnValue.Retain);
                            Assert(hover == GripData.ReturnValue.Retain);
                            // The overrule is unregistered before the arc wrapper is disposed, so
                            // later tests see plain Arc grips.
                            Overrule.RemoveOverrule(RXObject.GetClass(typeof(Arc)), GripTestOverrule.overrule);
                        }
                    }
                    finally
                    {
                        if (msBtr != null)
                            msBtr.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Checks that GripDataCollection keeps the managed GripDataTest object itself, including
        /// its extra pp field, and that the object can still be read back after the using block has
        /// disposed it.
        /// </summary>
        void GripDataCollectionTest()
        {
            GripDataCollection col = new GripDataCollection();

            using (GripDataTest grd = new GripDataTest())
            {
                col.Add(grd);
                // The grip point and pp are changed after Add and read back through col[0]. These
                // asserts pass only if the collection returns the added object and not a copy made
                // at Add time.
                grd.GripPoint = new Point3d(5, 5, 0);
                Assert(col[0].GripPoint == new Point3d(5, 5, 0));
                grd.pp = new Point2d(5, 5);
                Assert(((GripDataTest)col[0]).pp == new Point2d(5, 5));
                Assert(col.Contains(grd));
                Assert(col[0] == grd);
            }

            // !!! Stale object Wrapper to store wrapped instance data
            Assert(col.Count == 1);
            GripDataTest grdtr = (GripDataTest)col[0];
            Assert(grdtr.pp == new Point2d(5, 5));
        }
        
        /// <summary>
        /// A 4x4 table is created and all cells are merged in the first transaction. A nested
        /// second transaction then sets the text height of the top-left cell and checks that the
        /// merged range reports it.
        /// </summary>
        void CellRange_TextHeight_IsMerged_13840_Test()
        {
            ObjectId tableId;
            // The database and outer transaction are managed by hand, and the finally block only
            // disposes the transaction.
            Database localDb = CreateDatabase(true, true);
            Transaction t = localDb.TransactionManager.StartTransaction();
            try
            {
                BlockTableRecord btr = (BlockTableRecord)localDb.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                try
                {
                    using (Table oTable = new Table())
                    {
                        tableId = btr.AppendEntity(oTable);
                        t.AddNewlyCreatedDBObject(oTable, true);
                        oTable.SetDatabaseDefaults(localDb);
                        // SetSize(4, 4) gives 4 × 4 = 16 cells. The enumeration that follows must
                        // visit each one exactly once.
                        oTable.SetSize(4, 4);
                        CellRange oRange = oTable.Cells;
                        int id = 0;
                        foreach (CellReference rC in oRange)
                        {
                            TestCore.WriteLine("Cell[{0}, {1}]", rC.Row, rC.Column);
                            id++;
                        }
                        Assert(16 == id);
                        // IsMerged is a nullable bool; .Value would throw if the range returned
                        // null.
                        bool? bIsMerged = oRange.IsMerged;
                        Assert(!bIsMerged.Value);
                        oTable.MergeCells(oRange);
                        bIsMerged = oRange.IsMerged;
                        Assert(bIsMerged.Value);
                        double? dTextHeight = oRange.TextHeight;
                        // This is a tolerance window around 0.18, the text height the range is
                        // expected to report after SetDatabaseDefaults. It avoids comparing
                        // doubles exactly.
                        Assert(0.179 < dTextHeight.Value && dTextHeight.Value < 0.181);
                    }
                }
                finally
                {
                    if (btr != null)
                        btr.Dispose();
                }

                // This transaction is started while t is still open, so it is nested. Its commit
                // becomes final only when t commits.
                using (Transaction t1 = localDb.TransactionManager.StartTransaction())
                {
                    Table oTable = (Table)t1.GetObject(tableId, OpenMode.ForWrite);
                    CellRange oRange = oTable.Cells;
                    // These reads only exercise the TextHeight getter on single cells inside the
                    // merged block. Each value is overwritten before it is checked.
                    double? dTextHeight = ((CellRange)oRange[0, 0]).TextHeight;
                    dTextHeight = ((CellRange)oRange[1, 0]).TextHeight;
                    dTextHeight = ((CellRange)oRange[1, 2]).TextHeight;
                    oTable.Cells[0, 0].TextString = "test";
                    ((CellRange)oRange[0, 0]).TextHeight = 1.2;

                    // 1.2 is checked within ±0.01 rather than by equality.
                    dTextHeight = ((CellRange)oRange[0, 0]).TextHeight;
                    Assert(1.19 < dTextHeight.Value && dTextHeight.Value < 1.21);

                    // The merge made in the outer transaction is still visible here. Merging the
                    // already-merged range again must leave it merged.
                    bool? bIsMerged = oRange.IsMerged;
                    Assert(bIsMerged.Value);
                    oTable.MergeCells(oRange);
                    bIsMerged = oRange.IsMerged;
                    Assert(bIsMerged.Value);
                    dTextHeight = oRange.TextHeight;
                    // After only cell [0,0] was changed, the whole merged range must report 1.2.
                    Assert(1.19 < dTextHeight.Value && dTextHeight.Value < 1.21);
                    // Do not Save changes to database, because default text style have assigned a custom font (custom width factor)
                    t1.Commit();
                }
                t.Commit();
            }
            finally
            {
                if (t != null)
                    t.Dispose();
            }
        }
        
        /// <summary>
        /// Reads Hatch.dwg, sets a green background colour on the hatch with a fixed handle and
        /// checks that the value reads back unchanged before saving.
        /// </summary>
        void Hatch_BackgroundColor_13988_Test()
        {
            string sDwgFile = GetFileForRead("Hatch.dwg");
            using (Database localDb = CreateDatabase(false, true))
            {
                // This is set before ReadDwgFile so the thumbnail read from the file is retained
                // in the database.
                localDb.RetainOriginalThumbnailBitmap = true;
                localDb.ReadDwgFile(sDwgFile, FileOpenMode.OpenTryForReadShare, false, "");

                using (Transaction t = localDb.TransactionManager.StartTransaction())
                {
                    ObjectId id;
                    // If the handle is not found, no hatch is changed, but the database is still
                    // committed and saved. If the object exists but is not a Hatch, the cast
                    // throws.
                    if (localDb.TryGetObjectId(new Handle(587), out id))
                        using (Hatch h = (Hatch)t.GetObject(id, OpenMode.ForWrite))
                        {
                            Color clBg = Color.FromRgb(0, 255, 0);
                            h.BackgroundColor = clBg;
                            Assert(clBg == h.BackgroundColor);
                        }
                    t.Commit();
                }
                SaveAs(localDb, "Hatch_BackgroundColor_");
            }
        }

        /// <summary>
        /// Checks that every argument given to the FontDescriptor constructor (typeface, bold,
        /// italic, character set, pitch and family) is returned unchanged by the matching property.
        /// </summary>
        void FontDescriptor_14260_IS()
        {
            string sFaceName = String.Format("fontName.ttf");
            Teigha.GraphicsInterface.FontDescriptor oFontDescr = new Teigha.GraphicsInterface.FontDescriptor(sFaceName, true, true, 45, 5);
            Assert(oFontDescr.TypeFace == sFaceName);
            Assert(oFontDescr.Bold == true);
            Assert(oFontDescr.Italic == true);
            Assert(oFontDescr.CharacterSet == 45);
            Assert(oFontDescr.PitchAndFamily == 5);
        }
        
        /// <summary>
        /// Builds a new MLeaderStyle, posts it to the multileader style dictionary under "Test" and
        /// makes it current. A second transaction then confirms that the entry exists and opens as
        /// an MLeaderStyle before the file is saved.
        /// </summary>
        void AddMleaderStyle_14227_IS()
        {
        string sDwgFile = GetFileForRead("templateBlockForDim.dwg");

            using (Database localDb = CreateDatabase(false, true))
            {
                // The file is read with FileShare.Read, so other readers are allowed while it is
                // open.
                localDb.ReadDwgFile(sDwgFile, FileShare.Read, false, "");
                using (Transaction t = localDb.TransactionManager.StartTransaction())
                {
                    DBDictionary pLDict = (DBDictionary)t.GetObject(localDb.MLeaderStyleDictionaryId, OpenMode.ForRead);
                    ObjectId mleadId = ObjectId.Null;
                    MLeaderStyle newMLStyle = new MLeaderStyle();
                    BlockTable qBlock;
                    qBlock = t.GetObject(localDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    newMLStyle.ArrowSymbolId = qBlock["_DOT"];
                    newMLStyle.ArrowSize = 2.5;
                    newMLStyle.ArrowSymbolId = localDb.Dimldrblk;
                    newMLStyle.ContentType = ContentType.MTextContent;
                    newMLStyle.DoglegLength = 1;
                    newMLStyle.DrawLeaderOrderType = DrawLeaderOrderType.DrawLeaderHeadFirst;
                    newMLStyle.DrawMLeaderOrderType = DrawMLeaderOrderType.DrawLeaderFirst;
                    newMLStyle.EnableLanding = true;
                    newMLStyle.FirstSegmentAngleConstraint = AngleConstraint.DegreesAny;
                    newMLStyle.MaxLeaderSegmentsPoints = 2;
                    newMLStyle.LeaderLineType = LeaderType.StraightLeader;
                    newMLStyle.SecondSegmentAngleConstraint = AngleConstraint.DegreesHorz;
                    newMLStyle.TextAlignAlwaysLeft = false;
                    newMLStyle.TextAngleType = TextAngleType.HorizontalAngle;
                    newMLStyle.TextHeight = 5;
                    newMLStyle.TextColor = Color.FromRgb(255, 0, 0);
                    // The test expects False and True to round-trip, and expects NotApplicable to
                    // leave the property at its previous value (True) instead of storing it.
                    newMLStyle.Annotative = AnnotativeStates.False;
                    Assert(AnnotativeStates.False == newMLStyle.Annotative);
                    newMLStyle.Annotative = AnnotativeStates.True;
                    Assert(AnnotativeStates.True == newMLStyle.Annotative);
                    newMLStyle.Annotative = AnnotativeStates.NotApplicable;
                    Assert(AnnotativeStates.True == newMLStyle.Annotative);
                    // The style is posted to the database under the name "Test" first, and only
                    // then registered with the transaction. The returned id is made the current
                    // multileader style.
                    mleadId = newMLStyle.PostMLeaderStyleToDb(localDb, "Test");
                    t.AddNewlyCreatedDBObject(newMLStyle, true);
                    localDb.MLeaderstyle = mleadId;
                    t.Commit();
                }

                using (Transaction t1 = localDb.TransactionManager.StartTransaction())
                {
                    DBDictionary DictMLS = (DBDictionary)t1.GetObject(localDb.MLeaderStyleDictionaryId, OpenMode.ForRead);
                    // If "Test" is missing, the method returns at once and SaveAs is not reached.
                    if (!DictMLS.Contains("Test"))
                        return;
                    ObjectId mlsId = DictMLS.GetAt("Test");
                    MLeaderStyle mStyle = t1.GetObject(mlsId, OpenMode.ForWrite) as MLeaderStyle;
                    Assert(null != mStyle);
                    // The check is read-only, so this transaction is aborted. Only the committed
                    // first transaction is saved.
                    t1.Abort();
                }
                SaveAs(localDb, "AddMleaderStyle_14227_");
            }
        }

        /// <summary>
        /// Adds a hatch whose boundary is one four-vertex polyline loop with bulges, then saves the
        /// drawing.
        /// </summary>
        void Hatch_AppendLoop_Bulges_14310_Test()
        {
            using (Database localDb = CreateDatabase(true, true))
            {
                using (Transaction t = localDb.TransactionManager.StartTransaction())
                {
                    using (Hatch oNewHatch = new Hatch())
                    {
                        BlockTableRecord btr = (BlockTableRecord)localDb.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                        try
                        {
                            // Defaults are applied before the loop is appended, and the hatch gets
                            // its boundary before it is added to the space.
                            oNewHatch.SetDatabaseDefaults(localDb);
                            Point2dCollection oPoints = new Point2dCollection();
                            // There is one bulge per vertex, applying to the segment that starts
                            // at that vertex. Only the closing segment from (0,-5) back to
                            // (-12,15) is curved. A bulge is tan(angle/4), so -0.5 gives a
                            // clockwise arc of 4·atan(0.5) ≈ 106.3°.
                            DoubleCollection oBulges = new DoubleCollection(new double[] { 0.0D, 0.0D, 0.0D, -0.5D });

                            oPoints.Add(new Point2d(-12.0D, 15.0D));
                            oPoints.Add(new Point2d(5.0D, 12.0D));
                            oPoints.Add(new Point2d(8.0D, -7.0D));
                            oPoints.Add(new Point2d(0.0D, -5.0D));


                            oNewHatch.AppendLoop(HatchLoopTypes.Polyline, oPoints, oBulges);
                            btr.AppendEntity(oNewHatch);
                            t.AddNewlyCreatedDBObject(oNewHatch, true);
                        }
                        finally
                        {
                            if (btr != null)
                                btr.Dispose();
                        }
                    }
                    t.Commit();
                }
                SaveAs(localDb, "Hatch_AppendLoop_Bulges_14310_");
            }
        }

        /// <summary>
        /// Opens the block reference with a fixed handle. If it is a dynamic block, each property
        /// that offers more than one allowed value is set to its second value, and the modified
        /// drawing is saved.
        /// </summary>
        void DynamicBlockReferenceProperty_14519_Test()
        {
            string sDwgFile = GetFileForRead("TestBlock.dwg");

            using (Database localDb = CreateDatabase(false, true))
            {
                localDb.ReadDwgFile(sDwgFile, FileShare.Read, false, "");
                using (Transaction t = localDb.TransactionManager.StartTransaction())
                {
                    // createIfNotFound is false. The cast throws if the object is not a
                    // BlockReference.
                    BlockReference br = (BlockReference)t.GetObject(localDb.GetObjectId(false, new Handle(686), 0), OpenMode.ForWrite);

                    if (br != null && br.IsDynamicBlock)
                    {
                        DynamicBlockReferencePropertyCollection props = br.DynamicBlockReferencePropertyCollection;
                        for (int i = 0; i < props.Count; i++)
                        {
                            DynamicBlockReferenceProperty prop = props[i];
                            object[] readOnlyValues = prop.GetAllowedValues();
                            // Properties with zero or one allowed value are left as they are.
                            // Index 1 is only read when at least two values exist.
                            if (readOnlyValues.Length > 1)
                            {
                                prop.Value = readOnlyValues[1];
                            }
                        }
                        // The property collection is released inside the if, after every property
                        // has been handled.
                        props.Dispose();
                    }

                    t.Commit();
                }
                SaveAs(localDb, "DynamicBlockReferenceProperty_14519_");
            }
        }

        /// <summary>
        /// Inserts a whole source drawing into localDb as block "TestBlock" and sets the block to
        /// non-annotative. It then places a reference to it at (100,200,0) and, if the block has
        /// attribute definitions, copies each one into an attribute reference on it.
        /// </summary>
        void BlockTableRecord_AnnotativeProperty_14592_Test()
        {
            using (Database localDb = CreateDatabase(true, true))
            {
                using (Transaction t = localDb.TransactionManager.StartTransaction())
                {
                    BlockTable btTable = (BlockTable)t.GetObject(localDb.BlockTableId, OpenMode.ForRead);

                    ObjectId blockId;
                    string strBlockName = String.Format("TestBlock");
                    string strBlock = GetFileForRead("45478-HDE_X_Section.dwg");
                    using (Database srcDb = CreateDatabase(false, true))
                    {
                        srcDb.ReadDwgFile(strBlock, FileShare.Read, false, "");
                        // Insert copies srcDb's contents into localDb as a new block record and
                        // returns its id. srcDb is disposed right after, so the insert must be
                        // finished inside this using block.
                        blockId = localDb.Insert(strBlockName, srcDb, true);
                    }

                    // The BlockTable opened before the insert already lists the new name.
                    Assert(btTable.Has(strBlockName));
                    using (BlockTableRecord blockRecord = (BlockTableRecord)t.GetObject(blockId, OpenMode.ForWrite))
                    {
                        blockRecord.Annotative = AnnotativeStates.False;

                        Point3d point3d = new Point3d(100, 200, 0);
                        BlockReference pBref = new BlockReference(point3d, blockId);
                        BlockTableRecord curSpace = (BlockTableRecord)t.GetObject(localDb.CurrentSpaceId, OpenMode.ForWrite);
                        {
                            curSpace.AppendEntity(pBref);
                            // The reference must be in the space and registered with the
                            // transaction before attribute references are appended to it.
                            t.AddNewlyCreatedDBObject(pBref, true);
                        }
                        if (blockRecord.HasAttributeDefinitions)
                        {
                            AttributeCollection attrCol = pBref.AttributeCollection;
                            foreach (ObjectId id in blockRecord)
                            {
                                // Non-attribute entities in the block give null from the as cast
                                // and are skipped.
                                AttributeDefinition attDef = id.GetObject(OpenMode.ForRead) as AttributeDefinition;

                                if (attDef != null)
                                {
                                    TestCore.WriteLine("\nValue: " + attDef.TextString);
                                    AttributeReference attRef = new AttributeReference();
                                    attRef.SetPropertiesFrom(attDef);
                                    attRef.Visible = attDef.Visible;
                                    // SetAttributeFromBlock runs first. The properties assigned
                                    // after it, including the position, replace what it set.
                                    attRef.SetAttributeFromBlock(attDef, pBref.BlockTransform);
                                    attRef.HorizontalMode = attDef.HorizontalMode;
                                    attRef.VerticalMode = attDef.VerticalMode;
                                    attRef.Rotation = attDef.Rotation;
                                    // The position is shifted by the insertion point only. For
                                    // example, a definition at (1,2,0) gives (101,202,0). Since
                                    // the reference has no rotation or scale, this matches its
                                    // transform.
                                    attRef.Position = attDef.Position + point3d.GetAsVector();
                                    attRef.Tag = attDef.Tag;
                                    attRef.FieldLength = attDef.FieldLength;
                                    attRef.TextString = attDef.TextString;
                                    // The alignment is recalculated after the modes, rotation and
                                    // position have all been set, so the text is placed from their
                                    // final values.
                                    attRef.AdjustAlignment(localDb);
                                    // Each attribute is attached to the reference first and then
                                    // registered with the transaction, the same order used for
                                    // entities appended to a space.
                                    attrCol.AppendAttribute(attRef);
                                    t.AddNewlyCreatedDBObject(attRef, true);
                                }
                            }
                        }
                    }
                    t.Commit();
                }
                SaveAs(localDb, "BlockTableRecord_AnnotativeProperty_14592_");
            }
        }
    }
}
