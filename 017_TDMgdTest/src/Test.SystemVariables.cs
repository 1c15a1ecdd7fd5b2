/*
 * Exercises drawing-database features through the Teigha .NET API as test methods of the partial
 * Test class, checking results with Assert from TestCore. Most tests follow the same order: create
 * a database with CreateDatabase or DwgData.MakeNewDwg, or read a file from GetFileForRead; open
 * objects inside a transaction; change them; commit; and sometimes write the result with SaveAs.
 * The test methods share no state with each other. SetDisplayGrid and testParameter are helpers
 * called from DrawingVariables_Test and BlockParameter_Test. A nested TestWorldGeometry keeps a
 * stack of model matrices, and its transform properties report the top of that stack.
 */
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using Teigha.BoundaryRepresentation;
using Teigha.Runtime;
using Teigha.Colors;
using ErrorStatus = Teigha.Runtime.ErrorStatus;
using System;
using System.Collections.Generic;
using System.IO;

namespace TD_MgdTest
{
    internal partial class Test : TestCore
    {
        /// <summary>
        /// Explodes a sphere into its pieces and takes the first Surface among them. It then
        /// extends that surface's edges by 1 with tangent extension, using edge paths that come
        /// from a box's subentity lookup. No result is read back afterwards, so the test only
        /// checks that the calls complete without an exception.
        /// </summary>
        void Surface_ExtendEdgesCreateExtendSurface_Test()
        {
            // The as cast yields null when the loaded module is not a ModelerModule, and the
            // Assert then reports it.
            Teigha.ModelerGeometry.ModelerModule brepModeler = Teigha.Runtime.SystemObjects.DynamicLinker.LoadModule("ModelerGeometry", false, true) as Teigha.ModelerGeometry.ModelerModule;
            Assert(brepModeler != null);

            using (Database db = CreateDatabase(true, true))
            {
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    // Current space is opened for write because the sphere and the box are
                    // appended to it. Each new entity is also registered with the transaction so
                    // it is kept when the transaction commits.
                    using (var ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        Solid3d sphere = new Solid3d();
                        sphere.CreateSphere(5);
                        ms.AppendEntity(sphere);
                        trans.AddNewlyCreatedDBObject(sphere, true);

                        var ents = new DBObjectCollection();
                        // The exploded pieces are kept only in this collection and are never
                        // appended to a block.
                        sphere.Explode(ents);

                        foreach (var ent in ents)
                        {
                            // Only the first Surface is used, because the break at the end of this
                            // branch leaves the loop. If Explode yields no Surface, nothing is
                            // extended and the transaction still commits.
                            if (ent is Teigha.DatabaseServices.Surface)
                            {
                                var surface = (Teigha.DatabaseServices.Surface)ent;

                                Solid3d box = new Solid3d();
                                // A 10 by 10 by 10 box is built inside the loop. Because of the
                                // break, only one box is ever made.
                                box.CreateBox(10, 10, 10);
                                ms.AppendEntity(box);
                                trans.AddNewlyCreatedDBObject(box, true);

                                // Two marker ids are built from the raw pointer values 2 and 3 and
                                // passed as the last argument of the subentity lookup below.
                                Teigha.DatabaseServices.ObjectId[] marks = new Teigha.DatabaseServices.ObjectId[2];
                                marks[0] = new Teigha.DatabaseServices.ObjectId(new IntPtr(2));
                                marks[1] = new Teigha.DatabaseServices.ObjectId(new IntPtr(3));

                                // Asks the box for face subentity paths at graphics marker 5, with
                                // a default point and a default matrix. The returned array is
                                // passed on as the edges to extend.
                                Teigha.DatabaseServices.FullSubentityPath[] extensionEdges = box.GetSubentityPathsAtGraphicsMarker(
                                    Teigha.DatabaseServices.SubentityType.Face, 5, new Teigha.Geometry.Point3d(), new Teigha.Geometry.Matrix3d(), 2, marks);

                                surface.ExtendEdges(extensionEdges, 1, Teigha.DatabaseServices.EdgeExtensionType.ExtendTangent, false);
                                  
                                break;                                                                                          
                            }
                        }
                    }
                    // Commit keeps the sphere and the box in the current space.
                    trans.Commit();
                }
            }
        }

        void RuntimeDictionary_Test()
        {
            // The graphics module, the bitmap device and its property dictionary each sit in their
            // own using block, so they are disposed innermost first.
            using (Teigha.GraphicsSystem.GsModule wsModule = (Teigha.GraphicsSystem.GsModule)Teigha.Runtime.SystemObjects.DynamicLinker.LoadModule("WinOpenGL.txv", false, true))
            {
                using (var bitmapDevice = wsModule.CreateBitmapDevice())
                {
                    using (var dict = bitmapDevice.Properties)
                    {
                        // Entry 0 is expected to hold a Bool that is true. Each RxVariant and the
                        // object it wraps are disposed before pobj and rxval are reassigned.
                        var pobj = dict.At(0);
                        var rxval = new RxVariant(pobj);

                        Assert(rxval.Type == RxVariantType.Bool);
                        Assert(rxval.Boolean);

                        rxval.Dispose();
                        pobj.Dispose();
                        bool done = false;
                        // Reading an unknown key must throw a Teigha exception with KeyNotFound.
                        // If nothing is thrown, done stays false and the Assert after the block
                        // fails.
                        try
                        {
                            pobj = dict.At("anyKey");
                        }
                        catch (Teigha.Runtime.Exception ex)
                        {
                            done = true;
                            Assert(ex.ErrorStatus == ErrorStatus.KeyNotFound);
                        }
                        Assert(done);

                        done = false;
                        // The test expects AtPut to refuse a key the dictionary does not already
                        // hold, failing with KeyNotFound instead of adding it.
                        try
                        {
                            dict.AtPut("anyKey", new RxVariant(true));
                        }
                        catch (Teigha.Runtime.Exception ex)
                        {
                            done = true;
                            Assert(ex.ErrorStatus == ErrorStatus.KeyNotFound);
                        }
                        Assert(done);

                        // DrawSelection starts as false. The following steps flip it back and
                        // forth and read it again after each AtPut overload.
                        pobj = dict.At("DrawSelection");
                        rxval = new RxVariant(pobj);

                        Assert(rxval.Type == RxVariantType.Bool);
                        Assert(rxval.Boolean == false);

                        rxval.Dispose();
                        pobj.Dispose();

                        // IdAt maps the key to its numeric id, and KeyAt must map that id back to
                        // the same key.
                        int id = dict.IdAt("DrawSelection");

                        Assert(dict.KeyAt(id) == "DrawSelection");

                        dict.AtPut(id, new RxVariant(true));

                        pobj = dict.At("DrawSelection");
                        rxval = new RxVariant(pobj);
                        Assert(rxval.Boolean == true);

                        rxval.Dispose();
                        pobj.Dispose();

                        // This overload writes false and returns the previous value in pobj. That
                        // is why true is expected here even though false was just written.
                        dict.AtPut(id, new RxVariant(false), out pobj);
                        rxval = new RxVariant(pobj);
                        Assert(rxval.Boolean == true);

                        rxval.Dispose();
                        pobj.Dispose();

                        // Writing true by key gives the next overload a known previous value.
                        dict.AtPut("DrawSelection", new RxVariant(true));

                        pobj = dict.At("DrawSelection");
                        rxval = new RxVariant(pobj);
                        Assert(rxval.Boolean == true);

                        rxval.Dispose();
                        pobj.Dispose();

                        // Same pattern by key: false goes in and the previous true comes out.
                        dict.AtPut("DrawSelection", new RxVariant(false), out pobj);
                        rxval = new RxVariant(pobj);
                        Assert(rxval.Boolean == true);

                        rxval.Dispose();
                        pobj.Dispose();

                        // After the write at the step above, the stored value is already false, so
                        // pobj must hold false whether it reports the old or the new value. id
                        // must equal 1 afterwards.
                        dict.AtPut("DrawSelection", new RxVariant(false), ref id, ref pobj);
                        rxval = new RxVariant(pobj);
                        Assert(rxval.Boolean == false);
                        Assert(id == 1);

                        rxval.Dispose();
                        pobj.Dispose();

                        // The enumerator is cast to DictionaryIterator so Entry can be read, and
                        // each key is written to the log. It is disposed by hand because it is not
                        // in a using block.
                        var enumr = dict.GetEnumerator() as DictionaryIterator;

                        while (enumr.MoveNext())
                        {
                            var ent = enumr.Entry;

                            var key = (string)ent.Key;
                            var val = (RXObject)ent.Value;

                            WriteToLog(string.Format("Dictionary key: {0}", key));
                        }
                        enumr.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new drawing, sets the GRIDMODE system variable from a TypedValue with type
        /// code 5003 and value true, configures the active viewport grid through SetDisplayGrid,
        /// then saves and closes the drawing.
        /// </summary>
        void DrawingVariables_Test()
        {
            DwgData dd = new DwgData();
            dd.name = "DrawingVariables_Test";
            dd.MakeNewDwg();

            Utilities.GetSystemVariables("GRIDMODE");
            Utilities.SetSystemVariables("GRIDMODE", new ResultBuffer(new TypedValue(5003, true)));
            // dd.db is the database that MakeNewDwg created, so the grid change is made in the
            // drawing that is saved next.
            SetDisplayGrid(dd.db);

            dd.SaveDwgAndClose(false);
        }

        /// <summary>
        /// Turns on the grid of the active viewport in the given database. It looks up the *Active
        /// viewport record, opens only that record for write, and sets GridMajor to 10 along with
        /// adaptive, bound-to-limits and enabled. All of this is committed in one transaction.
        /// </summary>
        public void SetDisplayGrid(Database database)
        {
            GridPropertyParameter gridArgs = new GridPropertyParameter();
            gridArgs.Visibility = Teigha.DatabaseServices.Visibility.Visible;

            using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
            {
                // The viewport table is opened for read only; the indexer with "*Active" gives the
                // record id, and only the record itself is changed.
                Teigha.DatabaseServices.ObjectId vpId = ((Teigha.DatabaseServices.ViewportTable)trans.GetObject(database.ViewportTableId, Teigha.DatabaseServices.OpenMode.ForRead))["*Active"];

                Teigha.DatabaseServices.ViewportTableRecord vptr = (Teigha.DatabaseServices.ViewportTableRecord)trans.GetObject(vpId, Teigha.DatabaseServices.OpenMode.ForWrite);
                vptr.GridMajor = 10;
                vptr.GridAdaptive = true;
                vptr.GridBoundToLimits = true;
                vptr.GridEnabled = true;
                
                // Without Commit, the record changes would be rolled back when the using block
                // disposes the transaction.
                trans.Commit();
            }
        }

        /// <summary>
        /// Checks lineweight validation and rounding on a new drawing. ByLineWeightDefault and
        /// LineWeight005 must be valid while 1 is not. GetNearestLineWeight must map
        /// ByLineWeightDefault and 1 to LineWeight000 and keep LineWeight005 as it is.
        /// </summary>
        void DatabaseLineWeight_Test()
        {
            DwgData dd = new DwgData(); 
            dd.name = "DatabaseLineWeight_Test";
            dd.MakeNewDwg();

            bool res = dd.db.IsValidLineWeight((int)LineWeight.ByLineWeightDefault);
            Assert(res);

            res = dd.db.IsValidLineWeight(1);
            Assert(!res);

            res = dd.db.IsValidLineWeight((int)LineWeight.LineWeight005);
            Assert(res);

            // The default marker, passed as a raw int, is expected to come back as LineWeight000
            // instead of staying a marker.
            LineWeight lineWeight = dd.db.GetNearestLineWeight((int)LineWeight.ByLineWeightDefault);
            Assert(lineWeight == LineWeight.LineWeight000);

            // 1 lies between LineWeight000 and LineWeight005 and is expected to round down to
            // LineWeight000.
            lineWeight = dd.db.GetNearestLineWeight(1);
            Assert(lineWeight == LineWeight.LineWeight000);

            lineWeight = dd.db.GetNearestLineWeight((int)LineWeight.LineWeight005);
            Assert(lineWeight == LineWeight.LineWeight005);

            dd.Close();
        }

        /// <summary>
        /// Takes the database's current annotation scale, renames it, and sets it to 1 paper unit
        /// per 50 drawing units. It then turns TileMode off and assigns the changed scale back to
        /// Cannoscale. Nothing is checked afterwards, so the test passes as long as none of these
        /// calls throws.
        /// </summary>
        void Cannoscale_Test()
        {
            DwgData dd = new DwgData();
            dd.name = "DatabaseLineWeight_Test";
            dd.MakeNewDwg();

            double scale1 = 1.00;
            double scale2 = 50.00;

            AnnotationScale ann_scale = dd.db.Cannoscale;

            ann_scale.PaperUnits = scale1;
            ann_scale.DrawingUnits = scale2;
            ann_scale.Name = "1.50c";
            
            // TileMode is switched off before the scale is assigned, so the Cannoscale assignment
            // runs with TileMode false.
            dd.db.TileMode = false;
            dd.db.Cannoscale = ann_scale;

            dd.Close();
        }

        /// <summary>
        /// Reads two sample drawings and checks that CGEOCS returns the coordinate system name
        /// stored in each one. The value is logged before the Assert, so a mismatch shows the
        /// actual name.
        /// </summary>
        void CoordinateSystem_Test()
        {
            // British
            {
                string fileName = GetFileForRead("circleBritishNatGrid.dwg");

                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(fileName, FileShare.Read, false, "");
                    var coordSystem = db.CGEOCS;

                    WriteToLog("CGEOCS: \"" + coordSystem + "\"");
                    Assert(coordSystem == "BritishNatGrid");
                }
            }

            // Worldwide
            {
                string fileName = GetFileForRead("circleWorldMercator.dwg");

                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(fileName, FileShare.Read, false, "");
                    var coordSystem = db.CGEOCS;

                    WriteToLog("CGEOCS: \"" + coordSystem + "\"");
                    Assert(coordSystem == "WORLD-MERCATOR");
                }
            }
        }

        /// <summary>
        /// Opens a drawing with a dynamic block reference at a fixed handle and reaches the
        /// evaluation graph stored under ACAD_ENHANCEDBLOCK in the extension dictionary of the
        /// block definition. It runs testParameter on every graph node that is a BlockParameter,
        /// then commits and saves the result as blocks_test.dwg.
        /// </summary>
        void BlockParameter_Test()
        {
            string fileName = GetFileForRead("dyn_block_with_point_param.dwg");
            using (Database db = CreateDatabase(false, true))
            {
                db.ReadDwgFile(fileName, FileShare.Read, false, "");

                var tm = db.TransactionManager;

                using (var trans = tm.StartTransaction())
                {
                    using (var table = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead))
                    {
                        using (var modelSpace = (BlockTableRecord)tm.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                        {
                            ObjectId blkId;
                            // The reference is found by its handle in the test file. A failed
                            // lookup, or a reference that is not dynamic, is reported through
                            // Assert(false, ...).
                            if (!db.TryGetObjectId(new Handle(0x282), out blkId))
                            {
                                Assert(false, "Could not find expected objectId in the test file.");
                            }

                            using (var entity = (BlockReference)tm.GetObject(blkId, OpenMode.ForWrite))
                            {
                                if (!entity.IsDynamicBlock)
                                {
                                    Assert(false, "Not dynamic block in reference");
                                }

                                // DynamicBlockTableRecord gives the definition behind the dynamic
                                // reference, and its extension dictionary is where the graph is
                                // looked up.
                                var blockDef = tm.GetObject(entity.DynamicBlockTableRecord, OpenMode.ForRead) as BlockTableRecord;

                                if (blockDef.ExtensionDictionary.IsNull) //no extension dictionary
                                {
                                    Assert(false, "blockDef.ExtensionDictionary.IsNull");
                                }

                                var extensionDictionary = tm.GetObject(blockDef.ExtensionDictionary, OpenMode.ForRead) as DBDictionary;

                                var evalGraph = tm.GetObject(extensionDictionary.GetAt("ACAD_ENHANCEDBLOCK"), OpenMode.ForRead) as Teigha.Internal.DatabaseServices.EvalGraph;

                                // GetAllNodes returns node ids as int, and each is cast to uint
                                // for GetNode. Nodes opened for write that are not BlockParameter
                                // objects are skipped.
                                int[] allNode = evalGraph.GetAllNodes();

                                foreach (int node in allNode)
                                {
                                    uint uNode = (uint)node;
                                    Teigha.Internal.DatabaseServices.BlockParameter parameter = evalGraph.GetNode(uNode, OpenMode.ForWrite, trans)
                                        as Teigha.Internal.DatabaseServices.BlockParameter;

                                    if (parameter == null)
                                    {
                                        continue;
                                    }
                                    // test for 1 point param
                                    var param1Point = parameter as Teigha.Internal.DatabaseServices.Block1PointParameter;
                                    // Every parameter in this file is expected to be a
                                    // Block1PointParameter, so any other parameter type fails the
                                    // test.
                                    Assert(param1Point != null);

                                    testParameter(parameter);
                                }
                            }
                        }
                    }

                    trans.Commit();
                }
                SaveAs(db, "blocks_test.dwg");
            }
        }

        /// <summary>
        /// Exercises one block parameter's API against values fixed by the test file. It covers
        /// renaming and restoring the name, property lookups with unknown and known keys, the
        /// overloads that also take a matrix, and the property descriptor collection with its
        /// enumerator.
        /// </summary>
        private void testParameter(Teigha.Internal.DatabaseServices.BlockParameter parameter)
        {
            var name = parameter.Name;

            // The name is changed and then set back, so the parameter ends with its original name
            // and the next lookup by name uses that name.
            parameter.Name = "aaa";

            parameter.Name = name;

            var param = parameter.GetPropertyConnectionName(name);
            Assert(param == "");

            // unknown key in the GetPropertyValue - should return null
            var res = parameter.GetPropertyValue("aaa");
            Assert(res == null);

            // UpdatedX and UpdatedY come back as a ResultBuffer whose first TypedValue has type
            // code 40 and holds the coordinate stored in the file. The comparison uses == on
            // doubles, so the value must match exactly.
            res = parameter.GetPropertyValue("UpdatedX");
            TypedValue t = (res as ResultBuffer).AsArray()[0];
            Assert(t.TypeCode == 40);
            Assert((double)t.Value == 409.5757353014469);

            res = parameter.GetPropertyValue("UpdatedY");
            t = (res as ResultBuffer).AsArray()[0];
            Assert(t.TypeCode == 40);
            Assert((double)t.Value == 386.52861419314104);

            // After the lookup with an unknown key, mat must equal the identity built from tmp,
            // and each known-key lookup must leave it at identity.
            Matrix3d mat = new Matrix3d();
            // unknown key in the GetPropertyValue - should return null
            res = parameter.GetPropertyValue("aaa", ref mat);
            Assert(res == null);

            // tmp lists the 16 entries of the 4x4 identity matrix, row by row.
            double[] tmp = new double[] { 1, 0, 0, 0,   0, 1, 0, 0,   0, 0, 1, 0,   0, 0, 0, 1 };
            Assert(mat == new Matrix3d(tmp));

            res = parameter.GetPropertyValue("UpdatedX", ref mat);
            t = (res as ResultBuffer).AsArray()[0];
            Assert(t.TypeCode == 40);
            Assert((double)t.Value == 409.5757353014469);
            Assert(mat == new Matrix3d(tmp));

            res = parameter.GetPropertyValue("UpdatedY", ref mat);
            t = (res as ResultBuffer).AsArray()[0];
            Assert(t.TypeCode == 40);
            Assert((double)t.Value == 386.52861419314104);
            Assert(mat == new Matrix3d(tmp));

            // Test for PropertyDescription/PropertyDescriptorCollection, also tests the PropertyDescriptor class
            using (var properties = parameter.PropertyDescription)
            {
                // Exactly two property descriptors are expected, and CopyTo copies them into an
                // array sized from Count.
                Assert(properties.Count == 2);
                var props = new Teigha.Internal.DatabaseServices.BlockParameterPropertyDescriptor[properties.Count];
                properties.CopyTo(props, 0);

                int i = 0;
                var enumerator = properties.GetEnumerator()
                    as Teigha.Internal.DatabaseServices.BlockParameterPropertyDescriptorCollectionEnumerator;
                while (enumerator.MoveNext())
                {
                    var prop = enumerator.Current
                        as Teigha.Internal.DatabaseServices.BlockParameterPropertyDescriptor;

                    // Enumeration order must match the indexer: the current item equals
                    // properties[i] and is not equal to the next entry when there is one.
                    Assert(prop == properties[i]);
                    if (properties.Count > i + 1)
                    {
                        Assert(prop != properties[i + 1]);
                    }

                    // ConnectionName
                    var str = prop.ConnectionName;
                    // Connection and property names must be non-blank after Trim, while the
                    // description must be exactly empty. The other properties are only read, which
                    // checks that their getters do not throw.
                    Assert(str.Trim() != "");

                    // PropertyDescription
                    var str2 = prop.PropertyDescription;
                    Assert(str2 == "");

                    // PropertyType
                    var n = prop.PropertyType;
                    // UnitsType
                    var units = prop.UnitsType;
                    // Visble
                    var b = prop.Visible;
                    // HasValueSet
                    b = prop.HasValueSet;

                    // ValueSetValues
                    // always be empty according to the Class manual
                    var array = prop.ValueSetValues;
                    // ValueSetValues is expected to be a zero-length array for every descriptor.
                    Assert(array.Length == 0);

                    // PropertyName
                    var str3 = prop.PropertyName;
                    Assert(str3.Trim() != "");

                    //IsReadOnly
                    var b2 = prop.ReadOnly;

                    // i tracks the enumerator position so the current item can be compared with
                    // the indexer.
                    ++i;
                }

                // The enumerator is disposed by hand before the using block disposes the
                // collection itself.
                enumerator.Dispose();
            }
        }

        private partial class TestWorldGeometry : WorldGeometry
        {
            /// <summary>
            /// Stack of model-to-world matrices, whose top is the current transform. The
            /// constructor pushes Identity, so Peek has an element to return from construction on.
            /// </summary>
            private Stack<Matrix3d> modelMatrix;
            private Stack<ClipBoundary> clips;

            public TestWorldGeometry()
                : base()
            {
                modelMatrix = new Stack<Matrix3d>();
                clips = new Stack<ClipBoundary>();
                modelMatrix.Push(Matrix3d.Identity);
            }

            #region WorldGeometry Members

            /// <summary>
            /// Returns the top of modelMatrix, which is Identity until another matrix is pushed.
            /// </summary>
            public override Matrix3d ModelToWorldTransform
            {
                get
                {
                    return modelMatrix.Peek();
                }
            }

            public override Matrix3d WorldToModelTransform
            {
                get
                {
                    // Inverts the top matrix on every read instead of storing the inverse, so the
                    // result always follows ModelToWorldTransform.
                    return modelMatrix.Peek().Inverse();
                }
            }


            /// <summary>
            /// Logs the behavior and returns a default Matrix3d without pushing onto modelMatrix,
            /// so both transform properties stay unchanged.
            /// </summary>
            public override Matrix3d PushOrientationTransform(OrientationBehavior behavior)
            {
                TestCore.WriteLine("WorldGeometry.PushOrientationTransform(behavior = {0})", behavior);
                return new Matrix3d();
            }

            /// <summary>
            /// Like PushOrientationTransform, this logs its arguments and returns a default
            /// Matrix3d. The behavior and offset are passed to WriteLine as an object array.
            /// </summary>
            public override Matrix3d PushPositionTransform(PositionBehavior behavior, Point2d offset)
            {
                TestCore.WriteLine("WorldGeometry.PushPositionTransform(behavior = {0}, offset = {1})",
                                   new object[] { behavior, offset });
                return new Matrix3d();
            }
            #endregion WorldGeometry Members
        }

    /// <summary>
    /// Checks OpenCloseTransaction behaviour. Its TransactionManager getter must fail with
    /// eNotApplicable, GetAllObjects must track opened objects until Commit, and one instance must
    /// stay usable after Commit. Transactions started from the database must leave
    /// NumberOfActiveTransactions at zero. The moved leader drawing is saved after each kind of
    /// transaction.
    /// </summary>
    void OpenCloseTransaction_10863_Test()
    {
      OpenCloseTransaction ot = new OpenCloseTransaction();
      {
        // Reading TransactionManager is expected to throw. If it does not, the explicit throw
        // reaches the same catch with a different message, and the eNotApplicable Assert fails.
        try
        {
          TransactionManager transManager = ot.TransactionManager;
          throw new System.Exception("Invalid throw: Transaction.TransactionManager");
        }
        catch (System.Exception ex)
        {
          Assert(ex.Message == "eNotApplicable");
          WriteLine(ex.Message);
        }
      }

      {
        // UnmanagedObject must be a non-zero pointer for the newly created transaction.
        System.IntPtr ptr = ot.UnmanagedObject;
        Assert(ptr != System.IntPtr.Zero);
      }

      String file = GetFileForRead(@"leader.dwg");
      using (Database db = CreateDatabase(false, false))
      {
        db.ReadDwgFile(file, FileOpenMode.OpenForReadAndAllShare, false, "");

        // Every edit below moves an entity by 100 in X and 100 in Y.
        Matrix3d matrix = Matrix3d.Displacement(new Vector3d(100, 100, 0));

        {
          ObjectId idArrow, idLeader;
          // Both handles must resolve in leader.dwg; otherwise the whole edit-and-save block is
          // skipped without failing.
          if (db.TryGetObjectId(new Handle(0x1bd), out idArrow) && db.TryGetObjectId(new Handle(0x1c1), out idLeader))
          {
            Entity ent = (Entity)ot.GetObject(idLeader, OpenMode.ForWrite);
            ent.TransformBy(matrix);
            // Only the leader has been opened through ot, so one object is tracked. After Commit
            // the list must be empty, and ot is then used again to open and move the arrow.
            DBObjectCollection collection = ot.GetAllObjects();
            Assert(collection.Count == 1);
            ot.Commit();
            collection = ot.GetAllObjects();
            Assert(collection.Count == 0);
            Entity _ent = (Entity)ot.GetObject(idArrow, OpenMode.ForWrite);
            _ent.TransformBy(matrix);
            ot.Commit();

            SaveAs(db, String.Format("TransTest_OpenCloseTransaction_"));

            // Repeats the same moves with regular transactions. After Commit inside the using
            // block, no active transaction and a null TopTransaction are expected.
            using (Transaction t = db.TransactionManager.StartTransaction())
            {
              Entity leader = (Entity)t.GetObject(idLeader, OpenMode.ForWrite);
              leader.TransformBy(matrix);
              t.Commit();
              var transMgr = t.TransactionManager;
              Assert(transMgr.NumberOfActiveTransactions == 0);
              Assert(transMgr.TopTransaction==null);
            }

            using (Transaction t = db.TransactionManager.StartTransaction())
            {
              Entity arrow = (Entity)t.GetObject(idArrow, OpenMode.ForWrite);
              arrow.TransformBy(matrix);
              t.Commit();
            }

            SaveAs(db, String.Format("TransTest_Transaction_"));
          }
        }
      }

      // Second part: a new database where the open-close transaction t is started from the
      // database but objects are opened and added through the earlier ot.
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction t = db.TransactionManager.StartOpenCloseTransaction())
        {
          ObjectIdCollection objectIdCollection = new ObjectIdCollection();
          objectIdCollection.Add(CreateLine(db));

          // The line is opened through ot, not t, and the circle below is added through ot as
          // well.
          Line line = (Line)ot.GetObject(objectIdCollection[0], OpenMode.ForRead);

          int c;
          c = objectIdCollection.Count ;
          Assert(1 == c);

          DBObjectCollection objects;
          int nActiveTransactions;
          {
            using (BlockTableRecord block = (BlockTableRecord)ot.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite, false))
            {
              Circle cirlce = new Circle();
              cirlce.Center = new Point3d(9, 3, 0);
              cirlce.Normal = new Vector3d(0, 0, 1);
              cirlce.Radius = 2.0;
              block.AppendEntity(cirlce);
              ot.AddNewlyCreatedDBObject(cirlce, true);
            }
            // Because every object here went through ot, t is expected to track none.
            // NumberOfActiveTransactions is expected to be 0 even while t is open.
            objects = t.GetAllObjects();
            Assert(objects.Count == 0);

            nActiveTransactions = db.TransactionManager.NumberOfActiveTransactions;
            Assert(nActiveTransactions == 0);
          }
          ot.Commit();
        }

        SaveAs(db, String.Format("TransTest_"));
        {
          // Nested open-close transactions must also leave the active count at 0. The inner one,
          // ot and then the outer one are each aborted before their using blocks end.
          using (Transaction acTransOuter = db.TransactionManager.StartOpenCloseTransaction())
          {
            using (Transaction acTransInner = db.TransactionManager.StartOpenCloseTransaction())
            {
              int nActiveTransactions;
              nActiveTransactions = db.TransactionManager.NumberOfActiveTransactions;
              Assert(nActiveTransactions == 0);
              acTransInner.Abort();
              ot.Abort();
            }
            acTransOuter.Abort();
          }
        }
      }
      // ot was created outside any using block, so it is disposed by hand once both databases are
      // done.
      ot.Dispose();
    }

    /// <summary>
    /// Builds a SubDMesh of two triangles over the unit square and assigns a material to the whole
    /// mesh by handle. It then sets a separate material id on face 1 and checks that reading that
    /// face's material returns the id that was set.
    /// </summary>
    private void SubDMesh_Test()
    {
      using (Database db = CreateDatabase(true, true))
      using (Transaction trx = db.TransactionManager.StartTransaction())
      {
        using (BlockTable blkTbl = trx.GetObject(db.BlockTableId, OpenMode.ForRead, false) as BlockTable)
        using (BlockTableRecord btr = trx.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite,
          false) as BlockTableRecord)
        {
          // define and add a SubDMesh
          var subDMeshPoints = new Point3dCollection();
          subDMeshPoints.Add(new Point3d(0, 0, 0));
          subDMeshPoints.Add(new Point3d(1, 0, 0));
          subDMeshPoints.Add(new Point3d(1, 1, 0));
          subDMeshPoints.Add(new Point3d(0, 1, 0));
          // Each face is a vertex count followed by indices. 3,0,1,2 is the triangle over points
          // 0, 1 and 2, and 3,0,2,3 is the triangle over points 0, 2 and 3; together they cover
          // the square.
          var faceArray = new Int32Collection { 3, 0, 1, 2, 3, 0, 2, 3 };
          var subDMesh = new SubDMesh();
          // The mesh is appended and registered with the transaction before SetSubDMesh gives it
          // its geometry.
          btr.AppendEntity(subDMesh);
          trx.AddNewlyCreatedDBObject(subDMesh, true);
          subDMesh.SetSubDMesh(subDMeshPoints, faceArray, 0 /*debug level*/);

          // Assign some materials
          subDMesh.MaterialId = db.GetObjectId(false, new Handle(0x1ABL), 0);

          // Face 1 is addressed by a SubentityId with index 1. The material id is built from the
          // raw value 77 instead of being taken from the database, and the Assert only requires
          // that the same id is read back.
          var subEntitityIdForFaceId1 = new SubentityId(SubentityType.Face, new IntPtr(1));
          var nonStandardMaterial = new ObjectId(new IntPtr(77));
          subDMesh.SetSubentMaterial(subEntitityIdForFaceId1, nonStandardMaterial);

          ObjectId ifEntExhasNoStandardTheResultIsNull = subDMesh.GetSubentMaterial(subEntitityIdForFaceId1);

          Assert(ifEntExhasNoStandardTheResultIsNull.Equals(nonStandardMaterial));
        }

        trx.Commit();
      }
    }
    }
}
