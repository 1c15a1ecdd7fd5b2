/*
 * Holds regression checks for geometry, dimensions, result buffers and plot style tables, plus
 * handlers that log database events. Each check builds a new Database or reads a drawing, opens a
 * transaction, adds entities and, for some, asserts computed values. It commits the transaction
 * and then writes the drawing out with SaveAs, so the result can be inspected. Solid-modeling
 * steps run only when TestAux.CheckSpaModeler passes; otherwise those tests still commit and save,
 * but without that geometry. CreateSolid builds on CreateRegions: a profile curve found by handle
 * becomes regions, and each region is swept along a path curve also found by handle. The event
 * handlers write a line per event and most of them add to the shared iCounter.
 */
using System;
using System.Collections.Generic;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;

namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        #region Tests set

        /// <summary>
        /// Extrudes a spline, a line and an arc along four directions each, and one 3D polyline
        /// along one direction, and saves all the surfaces into one drawing.
        /// </summary>
        private void Extrude_for_Curve_8138()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    SweepOptions sw = new SweepOptions();
                    Color color = Color.FromRgb(123, 72, 55);
                    // Straight up 10 units; dirOpp is the same length straight down. dir1 and dir2
                    // are oblique, so the surfaces also show how a slanted extrusion direction is
                    // handled.
                    Vector3d dir = Vector3d.ZAxis * 10;
                    Vector3d dirOpp = -Vector3d.ZAxis * 10;
                    
                    Vector3d dir1 = new Vector3d(1.0, 1.1, 0.1);
                    Vector3d dir2 = new Vector3d(-1.0, 0.0, -1.0);
                    
                    // The line, spline and arc use different sizes and positions; the arc is
                    // centred at (20,0,0), away from the other two.
                    Teigha.DatabaseServices.Line line = new Teigha.DatabaseServices.Line(new Point3d(0, 1, 0), new Point3d(3, 3, 0));
                    // test spline
                    Point3dCollection pntsSpl = new Point3dCollection();
                    pntsSpl.Add(new Point3d(-4.99, -6.41, 0));
                    pntsSpl.Add(new Point3d(-7.05, -3.97, 0));
                    pntsSpl.Add(new Point3d(-5.92, -1.49, 0));
                    pntsSpl.Add(new Point3d(-8.39, -3.86, 0));
                    // The four fit points zig-zag in the XY plane, so the spline is not a straight
                    // or planar-trivial shape.
                    Spline spline = new Spline(pntsSpl, 3, 0.0);
                    Arc arc = new Teigha.DatabaseServices.Arc(new Point3d(20,0,0), 3.0, 0.1, 1.1);
                    Point3dCollection pnts3d = new Point3dCollection();
                    pnts3d.Add(new Point3d(0,0,0));
                    pnts3d.Add(new Point3d(3,1,1));
                    pnts3d.Add(new Point3d(6,1,2));
                    Polyline3d polyline3d = new Polyline3d(Poly3dType.SimplePoly, pnts3d, false);
                    // The extrusion needs the solid modeler; without it the transaction still
                    // commits and an empty drawing is saved.
                    if (TestAux.CheckSpaModeler())
                    {
                        // The displacement picks a column per direction: dir at X+10, dirOpp at
                        // X+20, dir1 at X+30, dir2 at X+40. The line and arc blocks below reuse
                        // the same shifts, so surfaces with the same direction share a column.
                        TestModelers.createExtrudedSurface(spline, dir, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                        TestModelers.createExtrudedSurface(spline, dirOpp, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(20, 0, 0)));
                        TestModelers.createExtrudedSurface(spline, dir1, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(30, 0, 0)));
                        TestModelers.createExtrudedSurface(spline, dir2, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(40, 0, 0)));
                        // for line
                        TestModelers.createExtrudedSurface(line, dir, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                        TestModelers.createExtrudedSurface(line, dirOpp, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(20, 0, 0)));
                        TestModelers.createExtrudedSurface(line, dir1, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(30, 0, 0)));
                        TestModelers.createExtrudedSurface(line, dir2, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(40, 0, 0)));
                        // for arc
                        TestModelers.createExtrudedSurface(arc, dir, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                        TestModelers.createExtrudedSurface(arc, dirOpp, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(20, 0, 0)));
                        TestModelers.createExtrudedSurface(arc, dir1, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(30, 0, 0)));
                        TestModelers.createExtrudedSurface(arc, dir2, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(40, 0, 0)));
                        // for polyline3d
                        TestModelers.createExtrudedSurface(polyline3d, dir2, sw, color, db.CurrentSpaceId, tr).TransformBy(Matrix3d.Displacement(new Vector3d(60, 0, 0)));
                    }
                    tr.Commit();
                }
                // SaveAs runs after the transaction scope has closed, so the committed entities
                // are part of the saved drawing.
                SaveAs(db, String.Format("Extrude_for_Curve_8138_"));
            }
        }

        /// <summary>
        /// Checks that an aligned dimension reports the distance between its two extension line
        /// origins as its measurement.
        /// </summary>
        private void DimensionMeasurementTest_8408(string fileForRead)
        {
            using (Database db = new Database(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        using (AlignedDimension alDim1 = new AlignedDimension())
                        {
                            // The dimension is added to the space and the transaction before its
                            // style and points are set.
                            btr.AppendEntity(alDim1);
                            tr.AddNewlyCreatedDBObject(alDim1, true);

                            alDim1.DimensionStyle = db.Dimstyle;

                            // The origins are 3 units apart along X (from -24 to -21), so
                            // Measurement must equal 3. The dimension line point only sets the
                            // offset of the line and does not change the measured length.
                            alDim1.XLine1Point = new Point3d(-24, 0, 0);
                            alDim1.XLine2Point = new Point3d(-21, 0, 0);
                            alDim1.DimLinePoint = new Point3d(-21.5, 2, 0);

                            WriteLine("alDim1.Measurement = {0}", alDim1.Measurement.ToString());
                            // This is an exact double comparison; it holds only because 3 is
                            // exactly representable and the points lie on one axis.
                            Assert(3 == alDim1.Measurement);
                        }
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Creates two aligned dimensions of the same 30 unit length, one with a text position set
        /// by hand and one without, so the saved drawing shows both text placements together.
        /// </summary>
        private void DimensionTextPosition_160(string fileForRead)
        {
            using (Database db = new Database(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // add an aligned dimension to the current space
                    using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        using (AlignedDimension alDim1 = new AlignedDimension())
                        {
                            btr.AppendEntity(alDim1);
                            tr.AddNewlyCreatedDBObject(alDim1, true);
                            // Reopens the newly added dimension for write through the transaction
                            // before its properties are changed.
                            tr.GetObject(alDim1.ObjectId, OpenMode.ForWrite);
                            
                            // Defaults are applied before the points, so the explicit points and
                            // text position below are not replaced by database defaults.
                            alDim1.SetDatabaseDefaults();
                            alDim1.XLine1Point = new Point3d(0, 0, 0);
                            alDim1.XLine2Point = new Point3d(30, 0, 0);
                            alDim1.DimLinePoint = new Point3d(0, 5, 0);
                            // The text is moved to (5,7), above the dimension line at Y=5 and near
                            // its left end rather than at its midpoint. The green colour marks
                            // this dimension in the output.
                            alDim1.TextPosition = new Point3d(5, 7, 0);
                            alDim1.Color = Color.FromRgb(0, 255, 0);
                        }

                        using (AlignedDimension alDim2 = new AlignedDimension())
                        {
                            btr.AppendEntity(alDim2);
                            tr.AddNewlyCreatedDBObject(alDim2, true);
                            tr.GetObject(alDim2.ObjectId, OpenMode.ForWrite);

                            alDim2.SetDatabaseDefaults();
                            // Same geometry shifted 10 units up in Y, with no TextPosition set, so
                            // its text stays where the dimension places it by default.
                            alDim2.XLine1Point = new Point3d(0, 10, 0);
                            alDim2.XLine2Point = new Point3d(30, 10, 0);
                            alDim2.DimLinePoint = new Point3d(0, 15, 0);
                        }
                    }
                    tr.Commit();
                }
                SaveAs(db, String.Format("DimensionTextPosition_160_"));
            }
        }

        /// <summary>
        /// Reads regions from a SAT file, adds each one to model space and, when the modeler is
        /// available, also adds a solid extruded from it.
        /// </summary>
        private void Extrude_2CircleRegion_8432()
        {
            string filePathToSat = GetFileForRead("2CircleRegion.sat", "*.dwg");
            // When the returned path has 10 characters or fewer, the whole test is skipped and
            // nothing is saved.
            if (filePathToSat.Length > 10)
            {
                
                using (Database db = CreateDatabase(true, true))
                {
                    TransactionManager tm = db.TransactionManager;
                    using (Transaction tr = tm.StartTransaction())
                    {
                        BlockTable blockTable = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false);
                        BlockTableRecord drawing = (BlockTableRecord)tm.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false);
                        // Body.AcisIn returns every entity read from the SAT file; only Region
                        // objects are used and all other kinds are ignored.
                        foreach (DBObject ent in Body.AcisIn(filePathToSat))
                        {
                            if (ent is Teigha.DatabaseServices.Region)
                            {
                                Teigha.DatabaseServices.Region reg = (Teigha.DatabaseServices.Region)ent;
                                // The region is added to the database first, so it is kept in the
                                // drawing next to its extrusion.
                                drawing.AppendEntity(reg);
                                tm.AddNewlyCreatedDBObject(reg, true);
                                if (TestAux.CheckSpaModeler())
                                {
                                    using (Solid3d tria = new Solid3d())
                                    {
                                        // Extrudes the region 3 units with a taper angle of 0,
                                        // giving straight sides.
                                        tria.Extrude(reg, 3, 0);
                                        drawing.AppendEntity(tria);
                                        // The solid is shifted 10 units along X after it is
                                        // appended, so it does not overlap the source region in
                                        // the saved drawing.
                                        tria.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                                        tm.AddNewlyCreatedDBObject(tria, true);
                                    }
                                }
                            }
                        }
                        tr.Commit();
                    }
                    SaveAs(db, String.Format("Extrude_2CircleRegion_8432_"));
                }
            }
        }

        /// <summary>
        /// Builds result buffers from typed values of many CLR types and group codes; nothing is
        /// asserted, so the test only checks that construction and Add do not throw.
        /// </summary>
        private void ResultBuffer_8763_Test()
        {
            ResultBuffer buff1 = new ResultBuffer();
            // The three one-element buffers all use the Int8 code but supply an int, an sbyte and
            // an Int16, while buff1 below uses a byte. This covers how each integer width is
            // accepted for that code.
            ResultBuffer buffTypedValuesB1 = new ResultBuffer(new TypedValue((int)DxfCode.Int8, 1));
            ResultBuffer buffTypedValuesSB1 = new ResultBuffer(new TypedValue((int)DxfCode.Int8, (sbyte)1));
            ResultBuffer buffTypedValuesShB1 = new ResultBuffer(new TypedValue((int)DxfCode.Int8, (Int16)1));

            buff1.Add(new TypedValue((int)DxfCode.Int8, (byte)1));
            buff1.Add(new TypedValue(5001, 2.0));
            buff1.Add(new TypedValue(5002, new Point2d(1.0, 2.0)));
            buff1.Add(new TypedValue(5009, new Point3d(1.0, 2.0, 3.0)));
            // Default-constructed Color, ObjectId and Handle values are added as well, so empty
            // values of those types are passed through too.
            buff1.Add(new TypedValue(5011, new Color()));
            buff1.Add(new TypedValue(5006, new ObjectId()));
            buff1.Add(new TypedValue((int)DxfCode.LayerName, "aeatr"));
            buff1.Add(new TypedValue((int)DxfCode.Handle, new Handle()));
            buff1.Add(new TypedValue((int)DxfCode.Bool, true));
            buff1.Add(new TypedValue((int)DxfCode.Int32, (int)1));
            buff1.Add(new TypedValue((int)DxfCode.Int16, (short)1));
            // Array.Resize on a null reference allocates a new zero-filled array, so bytes becomes
            // an array of iCount + 1 elements.
            byte[] bytes = null;
            string str = String.Format("App111");
            // "App111" has 6 characters, so the array gets 7 bytes: the loop fills indexes 0 to 5
            // with the character codes and index 6 stays 0.
            int iCount = str.ToCharArray().Length;
            System.Array.Resize(ref bytes, iCount + 1);
            for (int i = 0; i < iCount; i++)
            {
                // Casting each char to byte keeps only its low 8 bits; that is exact here because
                // every character is ASCII.
                bytes[i] = (byte)str[i];
            }
            // The byte array is stored under the BinaryChunk code, which takes raw bytes rather
            // than a string.
            buff1.Add(new TypedValue(Convert.ToInt32(DxfCode.BinaryChunk), bytes));
        }

        /// <summary>
        /// Looks up an object by handle and builds regions from it as a one-curve loop. The
        /// returned collection belongs to the caller, who must dispose its regions and the
        /// collection.
        /// </summary>
        protected DBObjectCollection CreateRegions(Database db, Handle hand)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                {
                    ObjectId id;
                    // When the handle is not in the database, control falls through to the commit
                    // and an empty collection is returned, so callers see zero regions instead of
                    // an error.
                    if (db.TryGetObjectId(hand, out id))
                    {
                        DBObject dbObj = tr.GetObject(id, OpenMode.ForRead);
                        DBObjectCollection coll = new DBObjectCollection();
                        // CreateFromCurves receives only this one object, so it must already form
                        // a closed boundary by itself to yield a region.
                        coll.Add(dbObj);
                        DBObjectCollection regions = Teigha.DatabaseServices.Region.CreateFromCurves(coll);
                        // The return happens inside the using blocks, so the space record and the
                        // transaction are disposed on the way out without reaching tr.Commit.
                        return regions;
                    }
                }
                tr.Commit();
            }
            return new DBObjectCollection();
        }

        /// <summary>
        /// Sweeps every region made from the profile curve (hdlCrv) along the path curve (hdlPath),
        /// both looked up by handle, and adds each resulting solid to the current space.
        /// </summary>
        protected void CreateSolid(Database database, Handle hdlPath, Handle hdlCrv)
        {
            // The regions are built in their own transaction before this one starts, so they are
            // not database-resident objects yet.
            DBObjectCollection regions = CreateRegions(database, hdlCrv);
            using (var tr = database.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = (BlockTable)tr.GetObject(database.BlockTableId, OpenMode.ForRead))
                using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                {
                    foreach (Teigha.DatabaseServices.Region region in regions)
                    {
                        ObjectId id;
                        // The path handle is looked up again for each region. When it is not
                        // found, no solid is made, but the region is still disposed.
                        if (database.TryGetObjectId(hdlPath, out id))
                        {
                            // The cast requires that the path handle refers to a Curve; any other
                            // object type throws InvalidCastException.
                            Curve curve = (Curve)tr.GetObject(id, OpenMode.ForRead);
                            Solid3d solid = new Solid3d();
                            // Sweeps the region along the curve with a taper of 0, so the
                            // cross-section keeps its size along the path.
                            solid.ExtrudeAlongPath(region, curve, 0);
                            btr.AppendEntity(solid);
                            tr.AddNewlyCreatedDBObject(solid, true);
                        }
                        // Each region is disposed once it has been used, since it was never added
                        // to the database. The collection itself is disposed after the commit.
                        region.Dispose();
                    }
                }
                tr.Commit();
            }
            regions.Dispose();
        }
        
        /// <summary>
        /// Reads a drawing that contains pairs of profile and path curves and sweeps each profile
        /// along its path, then saves the result.
        /// </summary>
        private void ExtrudeAlongPath_9054_Test()
        {
            string dwg = GetFileForRead("extrudeAlongPath_does_not_extrude_correctly.dwg", "*.dwg");

            if (TestAux.CheckSpaModeler())
            {
                // The database is created empty because its contents come from ReadDwgFile and are
                // not built from scratch.
                using (Database testDb = CreateDatabase(false, true))
                {
                    testDb.ReadDwgFile(dwg, System.IO.FileShare.Read, false, "");

                    // Each call passes the path handle first and the profile handle second,
                    // matching the parameter order of CreateSolid.
                    CreateSolid(testDb, new Handle(0x120), new Handle(0x11f));
                    CreateSolid(testDb, new Handle(0x144), new Handle(0x143));
                    CreateSolid(testDb, new Handle(0x146), new Handle(0x15f));
                    CreateSolid(testDb, new Handle(0x1e7), new Handle(0x1e6));
                    CreateSolid(testDb, new Handle(0x1e9), new Handle(0x1e8));
                    CreateSolid(testDb, new Handle(0x1ea), new Handle(0x1eb));
                    CreateSolid(testDb, new Handle(0x25d), new Handle(0x25c));
                    
                    SaveAs(testDb, String.Format("ExtrudeAlongPath_9054_"));
                }
            }
        }
        
        /// <summary>
        /// Slices a radius 5 sphere with the horizontal plane Z=2 and checks the Z extents of both
        /// parts.
        /// </summary>
        private void Splice_9082_Test()
        {
            Database db = CreateDatabase(true, true);
            TransactionManager tm = db.TransactionManager;
            using (Transaction tr = tm.StartTransaction())
            {
                using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                {
                    Solid3d sphere = new Solid3d();
                    sphere.CreateSphere(5.0);
                    ObjectId idSphere = btr.AppendEntity(sphere);
                    tm.AddNewlyCreatedDBObject(sphere, true);
                    // The handle is logged, and later written into an MText, so the sphere can be
                    // found in the saved drawing.
                    WriteLine("Handle sphere = {0}", idSphere.Handle);

                    if (TestAux.CheckSpaModeler())
                    {
                        Extents3d extSol = sphere.GeometricExtents;
                        WriteLine("extSol = {0}", extSol.ToString());

                        Plane pl = new Plane(new Point3d(0, 0, 2), new Vector3d(0, 0, 1));

                        // Slice with true returns the other half as a new solid and leaves the
                        // remaining half in sphere. The asserts below show which half ends up
                        // where.
                        Solid3d other = sphere.Slice(pl, true);

                        // The returned part is not in the database yet, so it is appended and
                        // registered like any new entity.
                        ObjectId idNegPart = btr.AppendEntity(other);
                        tm.AddNewlyCreatedDBObject(other, true);
                        WriteLine("Handle negative part = {0}", idNegPart.Handle);

                        // Extents are read after slicing, so they describe the cut parts and not
                        // the whole sphere.
                        Extents3d extPosPart = sphere.GeometricExtents;
                        Extents3d extNegPart = other.GeometricExtents;

                        // Colour index 3 sets the returned part apart from the kept part in the
                        // saved drawing.
                        other.ColorIndex = 3;

                        using (MText mtext = new MText())
                        {
                            mtext.Contents = String.Format("Handle sphere = {0}, \nHandle negative part = {1}", idSphere.Handle, idNegPart.Handle);
                            btr.AppendEntity(mtext);
                            tm.AddNewlyCreatedDBObject(mtext, true);
                            // The label is moved 10 units along X so it sits beside the sphere
                            // instead of inside it.
                            mtext.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
                        }
                        
                        WriteLine("extPosPart = {0}", extPosPart.ToString());
                        // With the cut at Z=2 and radius 5, the kept part spans Z=2 to Z=5, so its
                        // minimum must not exceed 2 and its maximum must reach 5.
                        Assert(extPosPart.MinPoint.Z <= 2.0);
                        Assert(extPosPart.MaxPoint.Z >= 5.0);

                        WriteLine("extNegPart = {0}", extNegPart.ToString());
                        // The returned part spans Z=-5 to Z=2, so its minimum must reach -5 and
                        // its maximum must reach the cutting height 2.
                        Assert(extNegPart.MinPoint.Z <= -5.0);
                        Assert(extNegPart.MaxPoint.Z >= 2.0);
                    }
                }
                tr.Commit();
                // SaveAs is called inside the transaction scope but after Commit, so the committed
                // geometry is included.
                SaveAs(db, String.Format("Splice_9082_Test_"));
            }
        }

        /// <summary>
        /// Loads a plot style table from an .stb file and checks that its table-level settings, its
        /// list of styles and the data of one style can be set and read back.
        /// </summary>
        private void PlotStyle_9413_Test()
        {
            String fileForRead = GetFileForRead("IndexedColorTest.stb", "*.stb");
            using (var tr = CreateDatabase(true, true).TransactionManager.StartTransaction())
            {
                // The plot style services come from a module loaded at run time; when LoadApp
                // returns null, the whole test is skipped.
                Teigha.Runtime.PlotStyleServices pss = (Teigha.Runtime.PlotStyleServices)Teigha.Runtime.SystemObjects.DynamicLinker.LoadApp("PlotStyleServices", false, false);
                if (pss != null)
                {
                    pss.CreatePlotStyleTable();
                    using (Teigha.Runtime.FileStreamBuf oFileBuf = new Teigha.Runtime.FileStreamBuf(fileForRead))
                    {
                        using (PlotStyleTable psTable = pss.LoadPlotStyleTable(oFileBuf))
                        {
                            // Sets index 0 of the lineweight list to 5.0 and reads it back from
                            // the same index.
                            psTable.SetLineweightAt(5.0, 0);
                            Assert(5.0 == psTable.GetLineweightAt(0));

                            psTable.ApplyScaleFactor = true;
                            Assert(psTable.ApplyScaleFactor);

                            psTable.DisplayCustomLineweightUnits = true;
                            Assert(psTable.DisplayCustomLineweightUnits);

                            psTable.AciTableAvailable = true;
                            Assert(psTable.AciTableAvailable);

                            psTable.ScaleFactor = 2;
                            Assert(2.0 == psTable.ScaleFactor);

                            // The two size getters are read only to check that they can be called;
                            // their values are not compared.
                            Int32 val = psTable.PlotStyleSize;
                            val = psTable.LineweightSize;

                            string descr = "description";
                            psTable.Description = descr;
                            Assert(descr == psTable.Description);

                            using (PlotStyle plotStyle = psTable.PlotStyleAt((int)0))
                            {
                                // Plot style 0 is added to the table again, then "Normal" is
                                // looked up by name. "TestPlotStyle" is added and deleted, and
                                // each returned wrapper is disposed.
                                psTable.AddPlotStyle(plotStyle);
                                PlotStyle pltyl1 = psTable.PlotStyleAt("Normal");
                                PlotStyle pltyl2 = psTable.AddNewPlotStyle("TestPlotStyle");
                                PlotStyle delPlstyle = psTable.DelPlotStyle(pltyl2);
                                pltyl1.Dispose();
                                delPlstyle.Dispose();
                                pltyl2.Dispose();

                                PlotStyle newPlotStyle = psTable.AddNewPlotStyle("TestPlotStyle2");
                                PlotStyle[] arr = psTable.PlotStyleArr;
                                // Writing back the array just read should leave the table's list
                                // of styles unchanged.
                                psTable.PlotStyleArr = arr;
                                Teigha.Geometry.DoubleCollection dc = new Teigha.Geometry.DoubleCollection();
                                dc.Add(2.0);
                                dc.Add(3.0);
                                dc.Add(5.0);
                                dc.Add(12.0);
                                // Replaces the whole lineweight list with four values, 2, 3, 5 and
                                // 12.
                                psTable.Lineweights = dc;
                                // The ordering is set to two names that are not styles known to
                                // exist in this table; only the call is exercised.
                                psTable.SetOrdering(new string[] { "test", "test1" });

                                string name = "PlotStyle";
                                newPlotStyle.Name = name;
                                Assert(name == newPlotStyle.Name);

                                string _description = "Description";
                                newPlotStyle.Description = _description;
                                Assert(_description == newPlotStyle.Description);

                                string localizedName = "LocalizedName";
                                newPlotStyle.LocalizedName = localizedName;
                                Assert(localizedName == newPlotStyle.LocalizedName);

                                Teigha.DatabaseServices.PlotStyleData psd = plotStyle.Data;
                                // Copies the data of style 0 to the new style, and the new style
                                // wrapper is disposed right after.
                                newPlotStyle.Data = psd;
                                newPlotStyle.Dispose();

                                // Right after the copy, the local data must compare equal to what
                                // plotStyle.Data returns now.
                                Assert(psd == plotStyle.Data);

                                // Each setter is checked at once by its getter, covering flags,
                                // numeric sizes, pen numbers and the line, fill, end and join
                                // style enums.
                                psd.AdaptiveLinetype = true;
                                Assert(psd.AdaptiveLinetype);
                                psd.DitherOn = false;
                                Assert(!psd.DitherOn);
                                psd.GrayScaleOn = true;
                                Assert(psd.GrayScaleOn);
                                psd.LinePatternSize = 2;
                                Assert(2.0 == psd.LinePatternSize);
                                psd.Lineweight = 12;
                                Assert(12.0 == psd.Lineweight);
                                psd.Screening = 1;
                                Assert(1.0 == psd.Screening);
                                psd.ColorPolicy = 2;
                                Assert(2 == psd.ColorPolicy);
                                psd.PhysicalPenNumber = 3;
                                Assert(3 == psd.PhysicalPenNumber);
                                psd.VirtualPenNumber = 4;
                                Assert(4 == psd.VirtualPenNumber);
                                psd.LineType = LineType.Dashed;
                                Assert(LineType.Dashed == psd.LineType);
                                psd.FillStyle = FillStyle.UseObject;
                                Assert(FillStyle.UseObject == psd.FillStyle);
                                psd.LineEndStyle = LineEndStyle.Butt;
                                Assert(psd.LineEndStyle == LineEndStyle.Butt);
                                psd.LineJoinStyle = LineJoinStyle.Diamond;
                                Assert(LineJoinStyle.Diamond == psd.LineJoinStyle);
                                EntityColor clr = new EntityColor(157, 12, 178);
                                psd.Color = clr;
                                EntityColor clrExp = psd.Color;
                                // After the changes above, including the colour (157,12,178), the
                                // check expects the local data to no longer equal what
                                // plotStyle.Data returns.
                                Assert(psd != plotStyle.Data);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes every database in the list; the list keeps its entries, so it must not be
        /// disposed again from here.
        /// </summary>
        private void destroyerOfDatabases(List<Database> dbs)
        {
            foreach (Database db in dbs)
            {
                db.Dispose();
            }
        }

        #endregion

        #region Database events handler

        /// <summary>
        /// Assumes the sender is a Database; any other sender makes pDb null and the property
        /// access throws.
        /// </summary>
        private void WorkingDatabase_DatabaseToBeDestroyed(object sender, EventArgs e)
        {
            Database pDb = sender as Database;
            WriteLine(String.Format("DatabaseToBeDestroyed {0} {1}", pDb.UnmanagedObject, pDb.Filename));
            // iCounter is shared by most of these handlers, so its total counts the events that
            // were raised and logged.
            iCounter++;
        }

        private void WorkingDatabase_dwgFileOpened(object sender, DatabaseIOEventArgs e)
        {
            WriteLine("DwgFileOpened, {0}", e.FileName);
            iCounter++;
        }

        private void WorkingDatabase_InitialDwgFileOpenComplete(object sender, EventArgs e)
        {
            WriteLine("InitialDwgFileOpenComplete");
            iCounter++;
        }

        private void WorkingDatabase_BeginSave(object sender, DatabaseIOEventArgs e)
        {
            WriteLine("BeginSave to {0}", e.FileName);
            iCounter++;
        }

        private void WorkingDatabase_SaveComplete(object sender, DatabaseIOEventArgs e)
        {
            WriteLine("SaveComplete to {0}", e.FileName);
            iCounter++;
        }

        /// <summary>
        /// Logs the handle of the object opened for modify, and unlike the other handlers it does
        /// not add to iCounter.
        /// </summary>
        private void WorkingDatabase_ObjectOpenedForModify(object sender, ObjectEventArgs e)
        {
            WriteLine("ObjectOpenedForModify {0}", e.DBObject.Id.Handle);
        }

        private void WorkingDatabase_BeginDxfIn(object sender, EventArgs e)
        {
            WriteLine("WorkingDatabase_BeginDxfIn");
            iCounter++;
        }

        private void WorkingDatabase_DxfInComplete(object sender, EventArgs e)
        {
            WriteLine("WorkingDatabase_DxfInComplete");
            iCounter++;
        }

        private void WorkingDatabase_BeginDxfOut(object sender, EventArgs e)
        {
            WriteLine("WorkingDatabase_BeginDxfOut");
            iCounter++;
        }

        private void WorkingDatabase_DxfOutComplete(object sender, EventArgs e)
        {
            WriteLine("WorkingDatabase_DxfOutComplete");
            iCounter++;
        }

        private void WorkingDatabase_BeginInsert(object sender, BeginInsertEventArgs e)
        {
            // e.From is the database whose content is being inserted, so its file name is the one
            // logged.
            WriteLine("BeginInsert from {0}", e.From.Filename);
            iCounter++;
        }

        private void WorkingDatabase_EndInsert(object sender, EventArgs e)
        {
            // Logs that the insert has ended and adds to iCounter like the other handlers.
            WriteLine("WorkingDatabase_EndInsert");
            iCounter++;
        }

        #endregion
    }
}
