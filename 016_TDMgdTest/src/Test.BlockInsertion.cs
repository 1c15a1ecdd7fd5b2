/*
 * Exercises block-related database operations on drawings that are either read from test files or
 * created empty. The operations covered are listing proxy entities and objects, enumerating block
 * table records, inserting block references with attributes, and copying a block into another
 * database with WblockCloneObjects and Insert. A last group of database-level calls covers deep
 * clone, dimension style data, purge, wblock and xrefs. Each test creates its own database with
 * CreateDatabase and works either through transactions or through direct Open calls, then prints
 * results with TestCore.WriteLine or writes the drawing with SaveAs. InsertBlockReferenceTest
 * builds on InsertBlockRefTest, and DatabaseFunctionsTest builds on PurgeAddTableRecords and
 * XrefTest, which in turn uses addInsert.
 */
using System;
using System.IO;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace TD_MgdTest
{
    partial class Test: TestCore
    {
        /// <summary>
        /// Prints class metadata and references for every proxy entity in the current space and
        /// every proxy object stored directly in the named objects dictionary. Objects are opened
        /// one at a time with Open rather than through a transaction.
        /// </summary>
        private void ProxyTest()
        {
            // GetFileForRead resolves the test drawing name to a path, which is passed straight to
            // ReadDwgFile.
            string filename = GetFileForRead("C3D.dwg");
            using (var pDb = CreateDatabase(false, false))
            {
                pDb.ReadDwgFile(filename, System.IO.FileShare.Read, false, "");

                // The record is used only to enumerate entity ids; each entity is opened
                // separately inside the loop.
                using (BlockTableRecord pBTR = (BlockTableRecord)pDb.CurrentSpaceId.Open(OpenMode.ForWrite))
                {
                    foreach (ObjectId id in pBTR)
                    {
                        // The `as` cast yields null for any entity that is not a proxy, so only
                        // proxies reach the printing block.
                        ProxyEntity pProxyEnt = id.Open(OpenMode.ForRead) as ProxyEntity;
                        if (pProxyEnt != null)
                        {
                            TestCore.WriteLine("ApplicationDescription " + pProxyEnt.ApplicationDescription);
                            TestCore.WriteLine("GraphicsMetafileType " + pProxyEnt.GraphicsMetafileType.ToString());
                            TestCore.WriteLine("OriginalClassName " + pProxyEnt.OriginalClassName);
                            TestCore.WriteLine("OriginalDxfName " + pProxyEnt.OriginalDxfName);
                            TestCore.WriteLine("ProxyFlags " + pProxyEnt.ProxyFlags.ToString());

                            // Each reference is printed as its ObjectId and the integer value of
                            // its Kind enum.
                            foreach (DBObjectReference aRef in pProxyEnt.GetReferences())
                            {
                                TestCore.WriteLine("Reference " + aRef.ObjectId.ToString() + " , " + ((int)aRef.Kind).ToString());
                            }
                        }
                    }
                }

                // Only top-level entries are examined: a nested dictionary is not a ProxyObject,
                // so it is skipped rather than searched.
                using (DBDictionary nDict = pDb.NamedObjectsDictionaryId.Open(OpenMode.ForRead) as DBDictionary)
                {
                    foreach (DBDictionaryEntry entry in nDict)
                    {
                        // m_value is the entry's ObjectId; opening it and casting with `as`
                        // filters out everything except proxy objects.
                        ProxyObject pProxyObj = entry.m_value.Open(OpenMode.ForRead) as ProxyObject;
                        if (pProxyObj != null)
                        {
                            TestCore.WriteLine("ApplicationDescription " + pProxyObj.ApplicationDescription);
                            TestCore.WriteLine("OriginalClassName " + pProxyObj.OriginalClassName);
                            TestCore.WriteLine("OriginalDxfName " + pProxyObj.OriginalDxfName);
                            TestCore.WriteLine("ProxyFlags " + pProxyObj.ProxyFlags.ToString());

                            foreach (DBObjectReference aRef in pProxyObj.GetReferences())
                            {
                                TestCore.WriteLine("Reference " + aRef.ObjectId.ToString() + " , " + ((int)aRef.Kind).ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints the class name, name and attribute-definition flag of every block table record,
        /// then the handle, name, erased and disposed state of each block reference inside it. All
        /// objects are fetched through the transaction manager while the transaction started below
        /// is active.
        /// </summary>
        private void BlockTableRecordEnumerator(string fileForRead)
        {
            string filename = GetFileForRead(@"Polyline3d_test.dwg","*.dwg");
            using (var pDb = CreateDatabase(false, false))
            {
                // OpenForReadAndAllShare opens the file read-only while letting other readers and
                // writers share it.
                pDb.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, false, "");
                TransactionManager pMan = pDb.TransactionManager;
                using (Transaction pTran = pMan.StartTransaction())
                {
                    BlockTable pTable = (BlockTable)pTran.GetObject(pDb.BlockTableId, OpenMode.ForRead);
                    // Enumerating the block table yields the ids of all its records, including the
                    // model and paper space records.
                    foreach (ObjectId id in pTable)
                    {
                        using (DBObject pObj = pMan.GetObject(id, OpenMode.ForRead))
                        {
                            // The type test guards the cast, so any object that is not a
                            // BlockTableRecord is skipped silently.
                            if (pObj is BlockTableRecord)
                            {
                                BlockTableRecord pBTR = pObj as BlockTableRecord;
                                TestCore.WriteLine(String.Format("<{0}> Name = {1} Has Attr. Definitions = {2}",
                                    pBTR.GetRXClass().Name,
                                    pBTR.Name,
                                    pBTR.HasAttributeDefinitions));

                                foreach (ObjectId entId in pBTR)
                                {
                                    // Every entity in the record is fetched, but only block
                                    // references are printed; other entity types fall through.
                                    using (DBObject pEntObj = pMan.GetObject(entId, OpenMode.ForRead))
                                    {
                                        if (pEntObj is BlockReference)
                                        {
                                            BlockReference pBRef = pEntObj as BlockReference;
                                            TestCore.WriteLine(String.Format("Handel = {0} Name = {1} IsErased = {2} IsDisposed = {3}",
                                                pBRef.Handle.ToString(), pBRef.Name,
                                                pEntObj.IsErased.ToString(), pBRef.IsDisposed.ToString()));
                                        }
                                    }                                            
                                }
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Inserts a reference to block sBlockName at pos in the current space and gives it one
        /// AttributeReference per non-constant attribute definition, each holding the text "The
        /// Value". It returns the new reference id, or a default ObjectId if the block name is
        /// absent. The transaction is committed in both cases.
        /// </summary>
        private ObjectId InsertBlockRefTest(Database db, string sBlockName, Point3d pos)
        {            
            // This default id is what the caller receives when the block table has no record named
            // sBlockName.
            ObjectId id = new ObjectId();
            using(Transaction trans = db.TransactionManager.StartTransaction())
            {
                // open current space
                using(BlockTableRecord btrec = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                {
                    //open block table
                    using(BlockTable blkTbl = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead))
                    {
                        // check if block name exists
                        if (blkTbl.Has(sBlockName))
                        {
                            // The indexer converts the checked name into the definition's record
                            // id.
                            ObjectId blockDefId = blkTbl[sBlockName];
                            // insert ref to block
                            using(BlockReference bref = new BlockReference(pos,btrec.ObjectId))
                            {
                                bref.SetDatabaseDefaults(db);
                                // The id is captured when the reference is appended; the reference
                                // is then pointed at the definition on the next line.
                                id = btrec.AppendEntity(bref);
                                bref.BlockTableRecord = blockDefId;
                                // A displacement by pos moves attribute geometry from block
                                // coordinates to the insertion point. For example, with pos
                                // (10,0,0) a definition at (1,2,0) lands at (11,2,0).
                                Matrix3d displacementMat = Matrix3d.Displacement(pos.GetAsVector()); 
                                using(BlockTableRecord blkDef = (BlockTableRecord)trans.GetObject(blockDefId, OpenMode.ForRead))
                                {
                                    foreach(ObjectId subentId in blkDef)
                                    {                                        
                                        using(DBObject subObj = subentId.GetObject(OpenMode.ForRead))
                                        {
                                            if(subObj is AttributeDefinition)
                                            {                                                
                                                AttributeDefinition attDef = subObj as AttributeDefinition;
                                                // Constant attributes are skipped because their
                                                // value is fixed in the definition and needs no
                                                // per-reference copy.
                                                if(attDef != null && !attDef.Constant)
                                                {
                                                    using(AttributeReference attRef = new AttributeReference())
                                                    {
                                                        attRef.SetDatabaseDefaults(db);
                                                        // The attribute is attached to the reference first
                                                        // and then initialised from the definition. The
                                                        // TextString assignment after that replaces the
                                                        // definition's default value.
                                                        bref.AttributeCollection.AppendAttribute(attRef);
                                                        attRef.SetAttributeFromBlock(attDef, displacementMat);
                                                        attRef.TextString = "The Value";
                                                    }
                                                }
                                            }                                            
                                        }
                                    }                                    
                                }
                            }
                        }
                    }
                }
                trans.Commit();
            }
            return id;
        }

        /// <summary>
        /// Reads block1.dwg and inserts three references to block "1" at x = 0, 10 and 50. In one
        /// transaction it scales two of them plus the entity with handle 0x1DB, and re-syncs
        /// attributes on one. It then creates and exercises a fourth reference before saving.
        /// </summary>
        private void InsertBlockReferenceTest()
        {
            string filename = GetFileForRead("block1.dwg","*.dwg");
            using (var pDb = CreateDatabase(false, true))
            {
                pDb.ReadDwgFile(filename, System.IO.FileShare.Read, false, "");
                                                   
                // The id of this first reference is discarded; only the second and third
                // references are edited later.
                InsertBlockRefTest(pDb, "1", Point3d.Origin);
                ObjectId id1 = InsertBlockRefTest(pDb, "1", new Point3d(10, 0, 0));
                ObjectId id2 = InsertBlockRefTest(pDb, "1", new Point3d(50, 0, 0));
               

                TransactionManager pMan = pDb.TransactionManager;
                using (Transaction pTrans = pMan.StartTransaction())
                {                    
                    using(BlockReference bref = (BlockReference)pTrans.GetObject(id2,OpenMode.ForWrite))
                    {
                        Scale3d scale = new Scale3d(2.0, 2.0, 2.0);
                        // The scaling matrix is centred on the origin, so the reference at
                        // (50,0,0) moves to (100,0,0) as well as doubling in size.
                        Matrix3d trans = scale.GetMatrix();
                        bref.TransformBy(trans);
                    }
                    Scale3d scalex = new Scale3d(0.5, 4.0, 1.0);
                    // The object with handle 0x1DB is fetched from the read drawing; the cast
                    // fails unless that object is a BlockReference.
                    using(BlockReference bref = (BlockReference)pMan.GetObject(pDb.GetObjectId(false, new Handle(0x1DB), 0),OpenMode.ForWrite))
                    {
                        bref.ScaleFactors = scalex;                        
                    }                    
                    using(BlockReference bref = (BlockReference)pTrans.GetObject(id1, OpenMode.ForWrite))
                    {
                        // The non-uniform scale (0.5, 4, 1) changes BlockTransform, which the
                        // attribute loop below relies on.
                        bref.ScaleFactors = scalex;
                        AttributeCollection attrs = bref.AttributeCollection;
                        if(attrs.Count > 0)
                        {
                            using(BlockTableRecord blkDef = (BlockTableRecord)pMan.GetObject(bref.BlockTableRecord,OpenMode.ForWrite))
                            {
                                // Each attribute reference is matched to a definition by tag and
                                // re-placed using the reference's current BlockTransform, so the
                                // attributes follow the new scale. The work grows with attributes
                                // × entities in the block.
                                foreach (ObjectId attId in attrs)
                                {                                    
                                    using (AttributeReference attRef = (AttributeReference)pMan.GetObject(attId, OpenMode.ForWrite))
                                    {
                                        foreach (ObjectId subEntId in blkDef)
                                        {
                                            using (DBObject subEntobj = pMan.GetObject(subEntId, OpenMode.ForRead))
                                            {
                                                if (subEntobj is AttributeDefinition)
                                                {
                                                    AttributeDefinition attDef = (AttributeDefinition)subEntobj;
                                                    // The tag comparison is exact string equality. If
                                                    // several definitions share a tag, each match is
                                                    // reapplied and the last one in the block decides
                                                    // the result.
                                                    if (attRef.Tag == attDef.Tag)
                                                    {
                                                        attRef.SetAttributeFromBlock(attDef, bref.BlockTransform);
                                                    }

                                                }
                                            }
                                        }                                        
                                    }
                                }

                             } 
                               
                        }                      
                                       
                        // The fourth reference is created in the current space and reuses the
                        // block definition of the entity with handle 0x1DB.
                        using (BlockTableRecord currentSpace = (BlockTableRecord)pDb.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                        {
                            using(BlockReference bref2 = (BlockReference)pMan.GetObject(pDb.GetObjectId(false, new Handle(0x1DB), 0), OpenMode.ForWrite))
                            {
                                Point3d pos = new Point3d(100.0, 100.0, 0.0);
                                // The constructor already receives bref2's block id; the
                                // assignment and Assert below check that setting it again keeps
                                // the same value.
                                using(BlockReference newBref = new BlockReference(pos, bref2.BlockTableRecord))
                                {
                                    currentSpace.AppendEntity(newBref);
                                    // Registering with the transaction makes the new reference
                                    // part of the commit and closes it along with the transaction.
                                    pMan.AddNewlyCreatedDBObject(newBref, true);
                                    newBref.BlockTableRecord = bref2.BlockTableRecord;
                                    Assert(newBref.BlockTableRecord == bref2.BlockTableRecord);
                                    // Both extents overloads are called only to exercise them;
                                    // their results are not checked.
                                    newBref.GeometryExtentsBestFit();
                                    newBref.GeometryExtentsBestFit(Teigha.Geometry.Matrix3d.Identity);
                                    newBref.Position = pos;
                                    Assert(newBref.Position == pos);
                                    // Rotation is in radians, so 1.0 is about 57.3 degrees.
                                    newBref.Rotation = 1.0;
                                    Assert(1.0 == newBref.Rotation);
                                    double uknit = newBref.UnitFactor;
                                    bool teat = newBref.TreatAsBlockRefForExplode;
                                    Vector3d normal = new Vector3d(0, 0, 1);
                                    newBref.Normal = normal;
                                    Assert(normal == newBref.Normal);
                                    Scale3d s = new Scale3d(2.0);
                                    newBref.ScaleFactors = s;
                                    Assert(s == newBref.ScaleFactors);
                                    string nme = newBref.Name;
                                    AttributeCollection attcol = newBref.AttributeCollection;
                                    Assert(attcol.Count == 0);
                                    // Scaling by 2 about (1,1,0) maps (x,y) to (2x−1, 2y−1), so
                                    // the origin goes to (−1,−1,0). Setting BlockTransform
                                    // overrides the position, rotation and scale that were set
                                    // above.
                                    Matrix3d matr = Matrix3d.Scaling(2, new Point3d(1, 1, 0));
                                    newBref.BlockTransform = matr;
                                    Assert(matr == newBref.BlockTransform);
                                    newBref.BlockUnit = UnitsValue.Decimeters;
                                    Assert(UnitsValue.Decimeters == newBref.BlockUnit);
                                    // The dynamic-block and anonymous-record properties are read
                                    // only to exercise their getters.
                                    ObjectId blockTable = newBref.DynamicBlockTableRecord;
                                    DynamicBlockReferencePropertyCollection dynbref = newBref.DynamicBlockReferencePropertyCollection;
                                    ObjectId ids = newBref.AnonymousBlockTableRecord;
                                    newBref.ResetBlock();
                                    // ExplodeToOwnerSpace adds the exploded entities to the owning
                                    // space; the reference itself remains.
                                    newBref.ExplodeToOwnerSpace();
                                }
                            }
                        }                        
                    }
                    // One commit writes every edit in this transaction before the database is
                    // saved.
                    pTrans.Commit();                    
                }

                // String.Format with no arguments returns the prefix unchanged; SaveAs builds the
                // output file from it.
                SaveAs(pDb, String.Format("InsertBlockReference_test_") );
            }
        }

        /// <summary>
        /// Copies the "testBlock" definition from TestInsert.dwg into a newly created database with
        /// WblockCloneObjects, then saves that database.
        /// </summary>
        private void WblockCloneObjectsTest(string fileForRead)
        {
            string filename = GetFileForRead(@"TestInsert.dwg");
            using (var pDb = CreateDatabase(false, true))
            {
                pDb.ReadDwgFile(filename, FileOpenMode.OpenTryForReadShare, false, "");


                // The target database stays open while a transaction on the source runs inside the
                // target's transaction.
                using (var tpDb = CreateDatabase(true, true))
                {
                    using (Transaction tpTrans = tpDb.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord tpCurrSpace = (BlockTableRecord)tpTrans.GetObject(tpDb.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            using (Transaction pTrans = pDb.TransactionManager.StartTransaction())
                            {
                                using (BlockTable pTable = (BlockTable)pTrans.GetObject(pDb.BlockTableId, OpenMode.ForRead))
                                {
                                    ObjectIdCollection ids = new ObjectIdCollection();
                                    ObjectId id = pTable["testBlock"];
                                    ids.Add(id);
                                    using (IdMapping mapping = new IdMapping())
                                    {
                                        // The clone is owned by the target's block table.
                                        // DuplicateRecordCloning.Ignore keeps any same-named
                                        // record already in the target, and the final false
                                        // translates ids immediately.
                                        pDb.WblockCloneObjects(ids, tpDb.BlockTableId, mapping, DuplicateRecordCloning.Ignore, false);
                                    }
                                }
                                // The source transaction commits inside the target transaction;
                                // the target commits afterwards, before the save.
                                pTrans.Commit();
                            }
                        }
                        tpTrans.Commit();
                    }
                    SaveAs(tpDb, String.Format("WblockCloneObjectsTest_"));
                }
            }
        }                

        /// <summary>
        /// Copies "testBlock" into a new database under the name "testBlock1" and places one
        /// reference moved by (2,2,0). It builds an attribute reference for each definition by
        /// copying properties one by one instead of using SetAttributeFromBlock.
        /// </summary>
        private void InsertBlockTest(string fileForRead)
        {
            string filename = GetFileForRead(@"TestInsert.dwg");
            using (var pDb = CreateDatabase(false, true))
            {

                pDb.ReadDwgFile(filename, FileOpenMode.OpenTryForReadShare, false, "");

                Point3d pt = new Point3d(2.0, 2.0, 0.0);
                // The matrix translates by (2,2,0); it is applied to the reference and to each
                // attribute separately.
                Matrix3d matr = Matrix3d.Displacement(pt.GetAsVector());
                using(var tpDb = CreateDatabase(true,true))
                {
                    TransactionManager man = tpDb.TransactionManager;
                    using (Transaction tpTrans = man.StartTransaction())
                    {
                        using (BlockTableRecord tpCurrSpace = (BlockTableRecord)tpDb.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                        {
                            using (BlockTable tpTable = (BlockTable)tpDb.BlockTableId.GetObject(OpenMode.ForRead))
                            {
                                // Insert copies the source block into this database under the new
                                // name; the final true leaves the source database unchanged.
                                tpDb.Insert("testBlock", "testBlock1", pDb, true);
                                // The block table was opened before Insert, and the new name is
                                // looked up only after the copy exists.
                                ObjectId blockDefId = tpTable["testBlock1"];                                                               
                                BlockReference bref = new BlockReference(Point3d.Origin,blockDefId);
                                tpCurrSpace.AppendEntity(bref);
                                man.AddNewlyCreatedDBObject(bref,true);
                                // The reference is fetched again through the transaction for write
                                // before it is transformed and given attributes.
                                using (BlockReference pBref = (BlockReference)tpTrans.GetObject(bref.ObjectId, OpenMode.ForWrite))
                                {
                                    // The reference is moved first; each attribute then gets the
                                    // same matrix, so a definition at (1,0,0) ends at (3,2,0).
                                    pBref.TransformBy(matr);
                                    using (BlockTableRecord blkDef = (BlockTableRecord)tpTrans.GetObject(blockDefId, OpenMode.ForRead))
                                    {
                                        // Blocks with no attribute definitions skip the entity
                                        // scan entirely.
                                        if (blkDef.HasAttributeDefinitions)
                                        {
                                            foreach (ObjectId subEntId in blkDef)
                                            {
                                                using (DBObject subEntobj = subEntId.GetObject(OpenMode.ForRead))
                                                {
                                                    if (subEntobj is AttributeDefinition)
                                                    {
                                                        AttributeDefinition attDef = (AttributeDefinition)subEntobj;
                                                        using (AttributeReference attref = new AttributeReference())
                                                        {
                                                            attref.SetDatabaseDefaults(tpDb);
                                                            pBref.AttributeCollection.AppendAttribute(attref);
                                                            man.AddNewlyCreatedDBObject(attref,true);                                                            
                                                            // SetPropertiesFrom copies general entity properties
                                                            // such as layer and color; the text-specific values
                                                            // are copied one by one below.
                                                            attref.SetPropertiesFrom(attDef);
                                                            attref.AlignmentPoint = attDef.AlignmentPoint;
                                                            attref.Height = attDef.Height;
                                                            attref.HorizontalMode = attDef.HorizontalMode;
                                                            attref.VerticalMode = attDef.VerticalMode;
                                                            attref.Normal = attDef.Normal;
                                                            attref.Oblique = attDef.Oblique;
                                                            attref.Position = attDef.Position;
                                                            attref.Rotation = attDef.Rotation;
                                                            attref.IsMTextAttribute = attDef.IsMTextAttributeDefinition;
                                                            attref.TextStyleId = attDef.TextStyleId;
                                                            attref.WidthFactor = attDef.WidthFactor;
                                                            attref.Tag = attDef.Tag;
                                                            attref.Invisible = attDef.Invisible;
                                                            attref.LockPositionInBlock = attDef.LockPositionInBlock;
                                                            // The transform is applied last, so every copied
                                                            // position and alignment point moves together.
                                                            attref.TransformBy(matr);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }                                                    
                        tpTrans.Commit();
                    }
                    SaveAs(tpDb, String.Format("InsertBlock_test_") );
                }
            }
        }

        /// <summary>
        /// Adds the id of every entry in the dictionary to ids, leaving existing contents
        /// untouched.
        /// </summary>
        private void PurgeAddDictRecords(DBDictionary pDict, ObjectIdCollection ids)
        {
            foreach (DBDictionaryEntry dictEntry in pDict)
            {
                ids.Add(dictEntry.Value);
            }
        }

        /// <summary>
        /// Collects every record id of a symbol table, whether used or not; Purge later filters the
        /// combined list.
        /// </summary>
        private void PurgeAddTableRecords(SymbolTable pTable, ObjectIdCollection ids)
        {
            foreach (ObjectId recId in pTable)
            {
                ids.Add(recId);
            }
        }

        /// <summary>
        /// Appends a reference at the origin to bBTR that points at btrId, with scale (xscale,
        /// yscale, 1), and returns the appended entity's id.
        /// </summary>
        private ObjectId addInsert(BlockTableRecord bBTR,ObjectId btrId, double xscale, double yscale)
        {
            ObjectId idEnt;
            using (BlockReference insert = new BlockReference(Point3d.Origin, bBTR.ObjectId))
            {
                using(Database db = bBTR.Database)
                {
                    // Database defaults are applied before appending, so the reference starts with
                    // that database's current settings.
                    insert.SetDatabaseDefaults(db);
                }
                idEnt = bBTR.AppendEntity(insert);
                // The reference is built with the owner's id and then pointed at btrId after
                // appending.
                insert.BlockTableRecord = btrId;
                insert.ScaleFactors = new Scale3d(xscale, yscale, 1);
            }
            return idEnt;
        }

        /// <summary>
        /// Builds a fresh database with two lines and exercises DXF names, deep cloning, dimension
        /// style data, handle lookup, linetype loading when a file exists, purge, extents and
        /// wblock. After the commit it saves, attaches an xref, saves again and exports DWF.
        /// </summary>
        private void DatabaseFunctionsTest()
        {            
            using(var pDb = CreateDatabase(true,false))
            {
                TransactionManager man = pDb.TransactionManager;
                using(Transaction pTrans = man.StartTransaction())
                {
                    using (BlockTable bt = (BlockTable)man.GetObject(pDb.BlockTableId,OpenMode.ForRead))
                    {
                        using (BlockTableRecord btr = (BlockTableRecord)pTrans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                        {
                            Line lin1 = new Line(new Point3d(0, 0, 0), new Point3d(1, 1, 0));
                            ObjectId line1 = btr.AppendEntity(lin1);
                            man.AddNewlyCreatedDBObject(lin1,true);

                            Line lin2 = new Line(new Point3d(0, 0, 0), new Point3d(1, 2, 0));
                            ObjectId line2 = btr.AppendEntity(lin2);
                            man.AddNewlyCreatedDBObject(lin2, true);

                            // The DXF name registered for the Line class is "LINE".
                            Assert(pDb.ClassDxfName(lin1.GetRXClass()) == "LINE");
                          
                            int[] cloned = new int[1];
                                
                            ObjectIdCollection ids = new ObjectIdCollection(new ObjectId[] { line1 });                        
                            ids.Add(line2);

                            using (IdMapping map = new IdMapping())
                            {                                
                                // Cloning into the same model space gives each line a copy,
                                // leaving four lines. The map pairs each original id with its
                                // clone id.
                                pDb.DeepCloneObjects(ids, btr.ObjectId, map, false);

                                ObjectId clonedLine1 = map.Lookup(line1).Value;
                                ObjectId clonedLine2 = map.Lookup(line2).Value;
                            }

                            // GetDimstyleData returns a record holding the current dimension
                            // variables. Incrementing Dimadec (angular decimal places) takes
                            // effect only when SetDimstyleData writes the record back.
                            DimStyleTableRecord pDimStyle = pDb.GetDimstyleData();
                            pDimStyle.Dimadec = pDimStyle.Dimadec + 1;
                            pDb.SetDimstyleData(pDimStyle);
                            // Converting line1's handle back to an id must return the same
                            // ObjectId.
                            ObjectId id = pDb.GetObjectId( false, line1.Handle,0);
                            Assert(id == line1);
                            string fileName = @"C:\Program Files\AutoCAD 2009\backup\acad.lin";
                            // Linetype loading and its assertion run only when that file exists;
                            // otherwise the step is skipped.
                            if (File.Exists(fileName))
                            {
                                pDb.LoadLineTypeFile("BORDER", fileName);
                                using (LinetypeTable linTbl = (LinetypeTable)man.GetObject(pDb.LinetypeTableId, OpenMode.ForRead))
                                    Assert(linTbl.Has("BORDER"));
                            }
                            
                            // Candidate ids are collected from five symbol tables before Purge
                            // narrows them down.
                            ObjectIdCollection idsAll = new ObjectIdCollection();
                            PurgeAddTableRecords((SymbolTable)pDb.BlockTableId.GetObject(OpenMode.ForRead), idsAll);
                            PurgeAddTableRecords((SymbolTable)pDb.DimStyleTableId.GetObject(OpenMode.ForRead), idsAll);                                                        
                            PurgeAddTableRecords((SymbolTable)pDb.LayerTableId.GetObject(OpenMode.ForRead), idsAll);
                            PurgeAddTableRecords((SymbolTable)pDb.LinetypeTableId.GetObject(OpenMode.ForRead), idsAll);
                            PurgeAddTableRecords((SymbolTable)pDb.TextStyleTableId.GetObject(OpenMode.ForRead), idsAll);

                            // Purge removes from idsAll every id that is still referenced, leaving
                            // only purgeable records. It does not erase them.
                            pDb.Purge(idsAll);
                            foreach(ObjectId purgedId in idsAll)
                            {
                                DBObject pObj = purgedId.GetObject(OpenMode.ForRead);
                                // The cast holds because only symbol table records were collected.
                                TestCore.WriteLine("Purged: {0} name - {1}", purgedId.Handle, ((SymbolTableRecord)pObj).Name);
                            }
                            // UpdateExt recomputes the drawing extents stored in the database.
                            pDb.UpdateExt(false);

                            // ids still holds the two original lines, so the wblocked drawing
                            // contains only those, with the origin as base point.
                            using (Database wblockDb = pDb.Wblock(ids,Point3d.Origin))
                            {
                                wblockDb.SaveAs(TestAux.OutputDirectory + "TestXref.dwg", DwgVersion.Newest);
                            }
                        }
                    }
                    pTrans.Commit();
                }
                
                // Saving before and after XrefTest gives two files that differ only by the xref
                // steps.
                SaveAs(pDb, "DatabaseFunctionsTest_before_");
                XrefTest(pDb);
                SaveAs(pDb, "DatabaseFunctionsTest_after_");
                TestExports.DWFExport(pDb);
            }
        }
        
        /// <summary>
        /// Attaches a drawing as the xref "TestXref", inserts a reference to it in model space,
        /// then unloads and reloads it, checking IsUnloaded after each step.
        /// </summary>
        private void XrefTest(Database host)
        {
            TransactionManager man = host.TransactionManager;
            using (Transaction ptrans = man.StartTransaction())
            {
                // AttachXref returns the id of the new xref block definition, which addInsert uses
                // as the target block.
                ObjectId xrefId = host.AttachXref(@"c:\test\Polyline3d_test_mod_ACAD.dwg", "TestXref");
                using (BlockTable blktable = (BlockTable)man.GetObject(host.BlockTableId, OpenMode.ForRead))
                {
                    using (BlockTableRecord mSpace = (BlockTableRecord)man.GetObject(blktable[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                    {
                        addInsert(mSpace, xrefId, 1, 1);
                    }
                }

                ObjectIdCollection ids = new ObjectIdCollection(new ObjectId[] { xrefId });
                host.UnloadXrefs(ids);

                // The record is opened once for read, and the same object is checked again after
                // reload, so the second Assert depends on the reload updating it in place.
                BlockTableRecord xRef = (BlockTableRecord)man.GetObject(xrefId, OpenMode.ForRead);
                Assert(xRef.IsUnloaded == true);               

                host.ReloadXrefs(ids);
                Assert(xRef.IsUnloaded == false);
                // The record was not wrapped in a using block, so it is disposed explicitly before
                // the commit.
                xRef.Dispose();

                ptrans.Commit();
            }
        }
    }
}
