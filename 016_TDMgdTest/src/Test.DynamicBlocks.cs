/*
 * Builds and inspects dynamic blocks, attributes and hatches through the Teigha .NET database API,
 * and checks the results with the inherited Assert, WriteLine, WriteToLog and SaveAs helpers. Each
 * test method creates its own Database, fills it either by reading a DWG file or by adding
 * entities, and then opens or creates objects inside one transaction. The dynamic block tests read
 * reference ids, property collections and the evaluation graph stored in a block definition's
 * extension dictionary. The hatch tests build boundaries from database entities or from 2D curves
 * and save the drawing. The methods share no state, so they can run in any order.
 */
using System;
using System.IO;
using System.Diagnostics;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Microsoft.Win32;
using System.Windows.Forms;

namespace TD_MgdTest
{
    partial class Test : TestCore
    {
        // ==============================================
        #region DynamicBlockReference ( MRE-3i )

        void DynamicBlockReferenceTest()
        {
            // The database is filled by ReadDwgFile just below, so every record examined comes
            // from DynamicBlocks.dwg.
            string _dwgFile = GetFileForRead("DynamicBlocks.dwg");
            using (Database db = CreateDatabase(false, false))
            {
                // FileShare.Read lets other readers keep the file open, the boolean allows code
                // page conversion, and the password is empty.
                db.ReadDwgFile(_dwgFile, System.IO.FileShare.Read, true, "");

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // The try covers every step up to the catch, so any exception, including an
                    // index past the end of an id list, skips the rest of the work and is only
                    // logged.
                    try
                    {
                        // Enumerating the block table yields one id per block table record:
                        // layouts, ordinary blocks, dynamic definitions and anonymous records
                        // alike.
                        using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
                        {
                            // Query all dynamic block definitions
                            foreach (ObjectId id in bt)
                            {
                                // Every id is opened, but the `as` cast below lets only block
                                // table records through to the checks.
                                using (var obj = tr.GetObject(id, OpenMode.ForRead))
                                {
                                    // A failed cast gives null, and the null check skips the
                                    // object.
                                    var blockTableRecord = obj as BlockTableRecord;
                                    if (blockTableRecord != null)
                                    {
                                        // Only dynamic definitions go on to the reference-id
                                        // queries.
                                        if (blockTableRecord.IsDynamicBlock)
                                        {
                                            WriteLine($"Dynamic block {blockTableRecord.Name}, ({blockTableRecord.Handle})");

                                            // Looks up the record's own handle again, so
                                            // annonBlock is opened from the same definition as
                                            // blockTableRecord.
                                            using (BlockTableRecord annonBlock = tr.GetObject(db.GetObjectId(false, blockTableRecord.Handle, 0), OpenMode.ForRead) as BlockTableRecord)
                                            {
                                                // With directOnly true and forceValidity false this
                                                // returns the references that point straight at this
                                                // definition.
                                                var id1 = annonBlock.GetBlockReferenceIds(true, false); // find all block references that reference a dynamic block (including dynamic blocks in model space and paper space, and possibly in other BlockTableRecords like blocks)
                                                // Collects erased references from the same
                                                // definition; the result is not kept.
                                                annonBlock.GetErasedBlockReferenceIds();     // find all erased block references that reference a dynamic block (including dynamic blocks in model space and paper space, and possibly in other BlockTableRecords like blocks)
                                                // Needs at least one reference; with an empty list
                                                // the indexer throws and the catch logs it.
                                                ObjectId objid = id1[0];
                                                // The first reference is opened with GetObject on
                                                // its id, and its dynamic property collection is
                                                // read from it.
                                                DynamicBlockReferencePropertyCollection dynprop = (objid.GetObject(OpenMode.ForRead) as BlockReference).DynamicBlockReferencePropertyCollection;
                                                // Reads the visibility flag of the first dynamic
                                                // property, which requires the collection to hold at
                                                // least one entry.
                                                bool bRet = dynprop[0].VisibleInCurrentVisibilityState;

                                                // Repeats the query with forceValidity true and
                                                // expects exactly one reference in this drawing.
                                                id1 = annonBlock.GetBlockReferenceIds(true, true); // find all block references that reference a dynamic block (including dynamic blocks in model space and paper space, and possibly in other BlockTableRecords like blocks)
                                                Assert(id1.Count == 1);
                                            }
                                        }

                                        // This test does not depend on the dynamic check, so a
                                        // single record can print both messages.
                                        if (blockTableRecord.IsAnonymous)
                                        {
                                            // blockTableRecord is the anonymous block or the active dynamic block (cannot distinguish these 2 with a C# .NET API)
                                            WriteLine($"Dynamic block Anonymous {blockTableRecord.Name}, ({blockTableRecord.Handle})");
                                        }
                                    }
                                }
                            }

                            // Write back block references (if they are dynamic blocks they would be replaced with the current variation/state) 
                            ObjectIdCollection ids = new ObjectIdCollection();
                            // Both ids come from fixed handles; the false argument asks
                            // GetObjectId not to create an id when the handle is missing.
                            ids.Add(db.GetObjectId(false, new Handle(607), 0));
                            ids.Add(db.GetObjectId(false, new Handle(608), 0));

                            // Model space is opened for write because adopting objects changes its
                            // contents.
                            using (BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                            {
                                // Makes model space the owner of the two objects looked up above.
                                modelSpace.AssumeOwnershipOf(ids);

                                // The draw order table id is read into a local that nothing else
                                // uses.
                                var id = modelSpace.DrawOrderTableId;

                                // Walks every entity now in model space, the adopted objects
                                // included.
                                foreach (ObjectId id1 in modelSpace)
                                {
                                    // Opened with Open rather than through tr, so the using block
                                    // closes each entity at the end of its iteration.
                                    using (Entity objToOpen = (Entity)id1.Open(OpenMode.ForRead))
                                    {
                                        if (objToOpen is BlockReference)
                                        {
                                            var blkRef = (BlockReference)objToOpen;

                                            // Read before the dynamic check, so attributes are
                                            // listed for plain block references as well.
                                            AttributeCollection attColl = blkRef.AttributeCollection;
                                            // Only dynamic references print their definition
                                            // handle and their property list.
                                            if (blkRef.IsDynamicBlock)
                                            {
                                                // these parameters reference to the BlockTableRecord
                                                WriteLine("Dynamic block {0}, DynamicBlockTableRecord = ({1})", blkRef.Name, blkRef.DynamicBlockTableRecord.Handle);

                                                // For every property the current value is printed,
                                                // followed by each allowed value; an empty array
                                                // prints nothing after the header.
                                                using (var pc = blkRef.DynamicBlockReferencePropertyCollection)
                                                {
                                                    foreach (DynamicBlockReferenceProperty prop in pc)
                                                    {
                                                        object[] values = prop.GetAllowedValues();
                                                        WriteLine("property {0}, value = {1}, GetAllowedValues:", prop.PropertyName, prop.Value);

                                                        foreach (var v in values)
                                                        {
                                                            WriteLine(v.ToString());
                                                        }
                                                    }
                                                }
                                            }  

                                            // retrieving attributes values of dyn blocs   

                                            foreach (ObjectId arId in attColl)
                                            {
                                                // Each attribute id comes from the attribute
                                                // collection of the current reference and is opened
                                                // read-only.
                                                using (AttributeReference attRef = (AttributeReference)arId.GetObject(OpenMode.ForRead))
                                                {
                                                    // Prints each flag and value of the attribute
                                                    // reference.
                                                    WriteLine("Handle", attRef.Handle);
                                                    WriteLine("Tag", attRef.Tag);
                                                    WriteLine("Field Length", attRef.FieldLength);
                                                    WriteLine("Invisible", attRef.Invisible);
                                                    WriteLine("Preset", attRef.IsPreset);
                                                    WriteLine("Verifiable", attRef.IsVerifiable);
                                                    WriteLine("Locked in Position", attRef.LockPositionInBlock);
                                                    WriteLine("Constant", attRef.IsConstant);
                                                    WriteLine("MTextAttribute", attRef.IsMTextAttribute);

                                                    // MText attributes keep their text in an MText
                                                    // object, while single-line attributes use
                                                    // TextString.
                                                    if (attRef.IsMTextAttribute)
                                                    {
                                                        using (MText mText = attRef.MTextAttribute)
                                                        {
                                                            WriteLine("Text = {0}", mText.Text);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        WriteLine("Text = {0}", attRef.TextString);
                                                    }

                                                    // MRE-3i: Additional tests

                                                    using (AttributeReference attRef1 = new AttributeReference())
                                                    {
                                                        // A standalone reference outside the database is
                                                        // created for every attribute found, and each setter
                                                        // is checked against its getter.
                                                        string value = "teg";
                                                        attRef1.Tag = value;
                                                        Assert(value == attRef1.Tag);
                                                        attRef1.FieldLength = 3;
                                                        Assert(3 == attRef1.FieldLength);
                                                        attRef1.Invisible = true;
                                                        Assert(attRef1.Invisible == true);
                                                        attRef1.LockPositionInBlock = true;
                                                        Assert(attRef1.LockPositionInBlock == true);
                                                        // Copies values from the block definition using the
                                                        // identity transform.
                                                        attRef1.SetAttributeFromBlock(Matrix3d.Identity);
                                                    }

                                                    // Round-trips the same definition flags, then turns
                                                    // the definition into an MText one.
                                                    using (AttributeDefinition attDef = new AttributeDefinition())
                                                    {
                                                        attDef.Constant = false;
                                                        Assert(attDef.Constant == false);
                                                        attDef.Preset = false;
                                                        Assert(attDef.Preset == false);
                                                        string sValue = "String";
                                                        attDef.Prompt = sValue;
                                                        Assert(sValue == attDef.Prompt);
                                                        attDef.Verifiable = true;
                                                        Assert(attDef.Verifiable == true);
                                                        string strTag = "Tag";
                                                        attDef.Tag = strTag;
                                                        Assert(strTag == attDef.Tag);
                                                        attDef.FieldLength = 2;
                                                        Assert(2 == attDef.FieldLength);
                                                        attDef.Invisible = false;
                                                        Assert(!attDef.Invisible);
                                                        // The MText flag is set before an MText object is
                                                        // assigned, and UpdateMTextAttributeDefinition is
                                                        // called last so the definition reflects the new
                                                        // contents.
                                                        attDef.IsMTextAttributeDefinition = true;
                                                        MText mtxt = new MText();
                                                        string strMtxt = "MText";
                                                        mtxt.Contents = strMtxt;
                                                        attDef.MTextAttributeDefinition = mtxt;
                                                        var Defmtxt = attDef.MTextAttributeDefinition;
                                                        attDef.UpdateMTextAttributeDefinition();
                                                    }

                                                    // A second definition stays single-line and also
                                                    // checks LockPositionInBlock.
                                                    using (AttributeDefinition attDef = new AttributeDefinition())
                                                    {
                                                        attDef.Constant = false;
                                                        Assert(attDef.Constant == false);
                                                        attDef.Preset = false;
                                                        Assert(attDef.Preset == false);
                                                        string sValue = "String";
                                                        attDef.Prompt = sValue;
                                                        Assert(sValue == attDef.Prompt);
                                                        attDef.Verifiable = true;
                                                        Assert(attDef.Verifiable == true);
                                                        string strTag = "Tag";
                                                        attDef.Tag = strTag;
                                                        Assert(strTag == attDef.Tag);
                                                        attDef.FieldLength = 2;
                                                        Assert(2 == attDef.FieldLength);
                                                        attDef.Invisible = false;
                                                        Assert(!attDef.Invisible);
                                                        attDef.IsMTextAttributeDefinition = false;
                                                        Assert(attDef.IsMTextAttributeDefinition == false);
                                                        attDef.LockPositionInBlock = false;
                                                        Assert(attDef.LockPositionInBlock == false);
                                                        Point3d pos = new Point3d(1.0, 1.0, 2.0);
                                                        String val = string.Format("val");
                                                        String tag = string.Format("tag");
                                                        String prompt = string.Format("prompt");
                                                        // The constructor takes position, value, tag, prompt
                                                        // and a null text style id.
                                                        using (AttributeDefinition attdef1 = new AttributeDefinition(pos, val, tag, prompt, new ObjectId()))
                                                        {
                                                            Point3d aloc = new Point3d(1.0, 1.0, 2.0);
                                                            String aval = string.Format("val");
                                                            String atag = string.Format("tag");
                                                            // The reference uses the same point, value and tag,
                                                            // and is then filled from attDef, the outer
                                                            // default-built definition, not from attdef1.
                                                            using (AttributeReference attrR = new AttributeReference(aloc, aval, atag, new ObjectId()))
                                                            {
                                                                attrR.SetAttributeFromBlock(attDef, Matrix3d.Identity);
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
                    }
                    catch (System.Exception ex)
                    {
                        // A wrapped error has its inner message logged first, followed by the
                        // outer message and stack trace.
                        if (ex.InnerException != null)
                        {
                            WriteToLog(ex.InnerException.Message);
                        }

                        WriteToLog(string.Format("{0}, {1}", ex.Message, ex.StackTrace));
                    }

                    // Runs whether or not the catch ran, so changes made before a failure are
                    // kept.
                    tr.Commit();
                }
                // The saved file name starts with the given prefix.
                SaveAs(db, "DynamicBlockReference_test_");
            }
        }

        /// <summary>
        /// Inserts the "Test" block from TestDynBlock.dwg into a new database, places one reference
        /// at the origin and expects three dynamic properties.
        /// </summary>
        void DynamicPropertiesCollection_Test()
        {
            string m_sJnrName = "TestDynBlock.dwg";
            string blockName = "Test";

            // The second argument is passed to GetFileForRead together with the file name.
            string strPath = GetFileForRead(m_sJnrName, "*.dwg");

            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    ObjectId blkRefId = ObjectId.Null;
                    BlockTable blkTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    // Has checks the name first, so the indexer is only used when the record
                    // exists.
                    if (blkTable.Has(blockName))
                    {
                        blkRefId = blkTable[blockName];
                    }
                    // When a live record with this name already exists, the method returns without
                    // committing and the disposed transaction rolls back.
                    if (blkRefId.IsValid && !blkRefId.IsErased)
                        return;
                    // The source database starts without a default drawing and is not tied to a
                    // document.
                    using (Database source = new Database(false, true))
                    {
                        source.ReadDwgFile(strPath, FileOpenMode.OpenForReadAndReadShare, false, null);

                        // Insert copies the source's model space into a new block record named
                        // blockName in db and returns that record's id.
                        blkRefId = db.Insert(blockName, source, false);

                    }
                    // The reference points at the inserted record and is placed at the origin.
                    BlockReference insert = new BlockReference(Point3d.Origin, blkRefId);

                    // Uses whichever space is current, which receives the new entity.
                    using (BlockTableRecord ms = db.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord)
                    {
                        ms.AppendEntity(insert);
                        // Registering the entity lets the transaction close it when it ends.
                        trans.AddNewlyCreatedDBObject(insert, true);
                    }
                    // The count is checked only when the inserted definition is dynamic; otherwise
                    // nothing is asserted.
                    if (insert != null && insert.IsDynamicBlock)
                    {
                        DynamicBlockReferencePropertyCollection noPropCol = insert.DynamicBlockReferencePropertyCollection;
                        WriteToLog($"noPropCol.Count = {noPropCol.Count}.");
                        // TestDynBlock.dwg is expected to expose exactly three dynamic properties
                        // on the reference.
                        Assert(noPropCol.Count == 3);
                    }

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Loads TestDynBlock.dwg, inserts the same file again as block "Test", then opens the
        /// evaluation graph of the dynamic definition and checks the parameter of the first block
        /// properties table column.
        /// </summary>
        void DynBlockIssue_612()
        {
            string m_sJnrName = "TestDynBlock.dwg";
            string blockName = "Test";

            string strPath = GetFileForRead(m_sJnrName, "*.dwg");


            using (Database db = CreateDatabase(false, true))
            {
                // The target is loaded from the same file that is inserted below, so a "Test"
                // record may already exist in it.
                db.ReadDwgFile(strPath, FileOpenMode.OpenForReadAndReadShare, false, null);

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {

                    ObjectId blkRefId = ObjectId.Null;
                    BlockTable blkTable = trans.GetObject(db.BlockTableId,
                        OpenMode.ForRead) as BlockTable;
                    if (blkTable.Has(blockName))
                    {
                        blkRefId = blkTable[blockName];
                    }

                    using (Database source = new Database(false, true))
                    {
                        // This overload takes a FileShare value, while the earlier read uses
                        // FileOpenMode.
                        source.ReadDwgFile(strPath, System.IO.FileShare.Read, true, null);

                        // The id returned by Insert replaces any id found by the name lookup
                        // above.
                        blkRefId = db.Insert(blockName, source, false);

                    }
                    BlockReference insert = new BlockReference(Point3d.Origin, blkRefId);

                    // Opened through the transaction without a using block, so the transaction
                    // closes it when it ends.
                    BlockTableRecord ms =
                    (BlockTableRecord)trans.GetObject(db.CurrentSpaceId,
                     OpenMode.ForWrite);
                    ms.AppendEntity(insert);
                    trans.AddNewlyCreatedDBObject((DBObject)insert, true);

                    // Only dynamic inserts are inspected; otherwise the method goes straight to
                    // commit.
                    if (null != insert && insert.IsDynamicBlock)
                    {
                        // Get the DynamicBlockTableRecord
                        // Which is the definition of dynamic block
                        BlockTableRecord blockDef =
                            trans.GetObject(insert.DynamicBlockTableRecord,
                            OpenMode.ForRead) as BlockTableRecord;

                        // When the definition has no extension dictionary, an error is logged and
                        // the method returns without committing.
                        if (null != blockDef)
                        {
                            // The block def should have extension
                            // dictionary
                            if (blockDef.ExtensionDictionary.IsNull)
                            {
                                WriteToLog("Error: blockDef != null"
                                           + " && "
                                           + " blockDef.ExtensionDictionary.IsNull");
                                return;
                            }
                        }

                        // The extension dictionary contains
                        // all the visibility states
                        DBDictionary extDict =
                                trans.GetObject(blockDef.ExtensionDictionary,
                                OpenMode.ForRead) as DBDictionary;

                        // A non-dictionary object here ends the test quietly.
                        if (null == extDict)
                            return;

                        // The extension dictionary holds the enhanced
                        // block data which includes the object
                        // that has parameter sets
                        Teigha.Internal.DatabaseServices.EvalGraph
                        evalGraphObj =
                        trans.GetObject(extDict.GetAt("ACAD_ENHANCEDBLOCK"),
                        OpenMode.ForRead)
                        as Teigha.Internal.DatabaseServices.EvalGraph;
                        // The "ACAD_ENHANCEDBLOCK" entry must cast to EvalGraph; if it does not,
                        // the method returns.
                        if (null == evalGraphObj)
                            return;
                        // GetAllNodes returns int ids, but GetNode takes a uint, so each id is
                        // cast before the node is opened read-only in trans.
                        foreach (int nodeId in evalGraphObj.GetAllNodes())
                        {
                            uint uId = (uint)nodeId;
                            DBObject dbObject =
                                evalGraphObj.GetNode(
                                uId,
                                OpenMode.ForRead,
                                trans);

                            // Only block properties tables are examined; every other node type is
                            // skipped.
                            if (dbObject is BlockPropertiesTable)
                            {
                                BlockPropertiesTable table =
                                    dbObject as BlockPropertiesTable;

                                // Reset for each table, so testColumnParameterFields runs once per
                                // table, on the first column whose parameter is not null.
                                bool testColumnParameterFieldsCalled = false;
                                foreach (var col in table.Columns)
                                {
                                    // Each column is cast to BlockPropertiesTableColumn to reach
                                    // its parameter.
                                    IParameter colParameter =
                                    ((BlockPropertiesTableColumn)
                                    col).Parameter;

                                    // A null parameter is logged and does not count toward the
                                    // once-per-table check.
                                    if (null == colParameter)
                                    {
                                        WriteToLog(
                                            $"Error: col.Parameter is null!");
                                    }
                                    else
                                    {
                                        WriteToLog($"colParameter.Name = {colParameter.Name}," +
                                        $"colParameter.Value = {colParameter.Value}.");

                                        if (!testColumnParameterFieldsCalled)
                                        {
                                            testColumnParameterFields(colParameter);
                                            testColumnParameterFieldsCalled = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Asserts fixed expected values for one column parameter of TestDynBlock.dwg: name
        /// "Distance1", not angular, real data type, an attached parameter object, empty
        /// description and expression, writable, and a non-null value.
        /// </summary>
        void testColumnParameterFields(IParameter colParameter)
        {
            var Expected_colParameter_Name = "Distance1";
            var actual_colParameter_Name = colParameter.Name;
            Assert(actual_colParameter_Name == Expected_colParameter_Name);

            var Expected_turn = false;
            var actual_turn = colParameter.Angular;
            Assert(actual_turn == Expected_turn);

            // DxfCode.Real is group code 40, the same type code that is checked on the value
            // below.
            var Expected_colParameter_DataType = DxfCode.Real;
            var actual_colParameter_DataType = colParameter.DataType;
            Assert(actual_colParameter_DataType == Expected_colParameter_DataType);

            var Expected_IsNotNull = true;
            var actual_IsNotNull = colParameter.ParameterObject != null;
            Assert(actual_IsNotNull == Expected_IsNotNull);

            var Expected_colParameter_Description = "";
            var actual_colParameter_Description = colParameter.Description;
            Assert(actual_colParameter_Description == Expected_colParameter_Description);

            var Expected_colParameter_Expression = "";
            var actual_colParameter_Expression = colParameter.Expression;
            Assert(actual_colParameter_Expression == Expected_colParameter_Expression);

            var Expected_colParameter_ReadOnlyReadOnly = false;
            var actual_colParameter_ReadOnlyReadOnly = colParameter.ReadOnly;
            Assert(actual_colParameter_ReadOnlyReadOnly == Expected_colParameter_ReadOnlyReadOnly);

            var Expected_colParameter_Value_NotIsNull = true;
            var actual_colParameter_Value_NotIsNull = colParameter.Value != null;
            Assert(actual_colParameter_Value_NotIsNull == Expected_colParameter_Value_NotIsNull);

            // AsArray turns the value's result buffer into TypedValue entries; only the first
            // entry is checked, so the buffer must not be empty.
            var colParameter_Value_AsArray = colParameter.Value.AsArray();
            var Expected_colParameter_Value_TypeCode = 40; // for dimdli17.dwg, rel2012
            var dimdli17_rel2012_colParameter_Value_TypeCode = colParameter_Value_AsArray[0].TypeCode;
            Assert(dimdli17_rel2012_colParameter_Value_TypeCode == Expected_colParameter_Value_TypeCode);
            var Expected_colParameter_Value = 4.7108951680060605; // for dimdli17.dwg, rel2012
            var dimdli17_rel2012_colParameter_Value = (double)colParameter_Value_AsArray[0].Value;
            // Compares doubles exactly, so the stored value must match to the last bit.
            Assert(dimdli17_rel2012_colParameter_Value == Expected_colParameter_Value);
        }

        #endregion

        // ==============================================
        #region HatchTest


        void HatchTest()
        {
            // Draws a pie-shaped wedge and a triangle as entities, then fills both with one solid
            // hatch that has two loops, and saves the drawing.
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord model = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        ObjectIdCollection oArcCollection = new ObjectIdCollection();
                        // Center (1,1,1), radius 2, angles 0.5 to 1.5 rad: the start point is
                        // about (2.755, 1.959, 1) and the end point about (1.141, 2.995, 1).
                        Arc oArc = new Arc(new Point3d(1.0, 1.0, 1.0), 2.0, 0.5, 1.5);
                        oArcCollection.Add(model.AppendEntity(oArc));
                        trans.AddNewlyCreatedDBObject(oArc, true);
                        // The two lines join the arc ends to the center and close the wedge; each
                        // id is added in the order it is appended.
                        Line line1 = new Line(oArc.EndPoint, oArc.Center);
                        oArcCollection.Add(model.AppendEntity(line1));
                        trans.AddNewlyCreatedDBObject(line1, true);
                        Line line2 = new Line(oArc.StartPoint, oArc.Center);
                        oArcCollection.Add(model.AppendEntity(line2));
                        trans.AddNewlyCreatedDBObject(line2, true);


                        ObjectIdCollection oArcCollection1 = new ObjectIdCollection();
                        // Triangle vertices in the z = 0 plane; seen from above, all three lie
                        // inside the wedge, for example (2.5, 2.0) is 1.80 from the center at
                        // about 0.59 rad.
                        Point3d vInsertPoint = new Point3d(1.5, 1.5, 0);
                        Point3d vCirclePoint = new Point3d(1.3, 2.5, 0);
                        Point3d vEndPoint = new Point3d(2.5, 2.0, 0);
                        // Three lines join the vertices in a cycle, so the loop is closed.
                        Line line11 = new Line(vInsertPoint, vCirclePoint);
                        oArcCollection1.Add(model.AppendEntity(line11));
                        trans.AddNewlyCreatedDBObject(line11, true);
                        Line line21 = new Line(vCirclePoint, vEndPoint);
                        oArcCollection1.Add(model.AppendEntity(line21));
                        trans.AddNewlyCreatedDBObject(line21, true);
                        Line line31 = new Line(vEndPoint, vInsertPoint);
                        oArcCollection1.Add(model.AppendEntity(line31));
                        trans.AddNewlyCreatedDBObject(line31, true);

                        Hatch hatch1 = new Hatch();
                        // SOLID is a predefined pattern name, and ColorIndex 5 is an index into
                        // the standard color table.
                        hatch1.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                        hatch1.ColorIndex = 5;
                        // The hatch is appended and registered before any loop is added, and each
                        // loop is built from the ids of entities already in model space.
                        model.AppendEntity(hatch1);
                        trans.AddNewlyCreatedDBObject(hatch1, true);
                        // Each id collection becomes one boundary loop: the wedge first, then the
                        // triangle.
                        hatch1.AppendLoop(HatchLoopTypes.Default, oArcCollection);
                        hatch1.AppendLoop(HatchLoopTypes.Default, oArcCollection1);

                        // hatch2 is never appended to model space, so it is not part of the saved
                        // drawing.
                        Hatch hatch2 = new Hatch();
                        Curve2dCollection cvColl = new Curve2dCollection();
                        // Two full circles of radius 5 whose centers are about 7.07 apart, so they
                        // overlap; a null edge-type collection is passed with them.
                        cvColl.Add(new CircularArc2d(new Point2d(1.0, 1.0), 5.0));
                        cvColl.Add(new CircularArc2d(new Point2d(-4.0, -4.0), 5.0));
                        hatch2.AppendLoop(HatchLoopTypes.Default, cvColl, null);
                    }
                    // Commit keeps the entities that are saved below.
                    trans.Commit();
                }
                SaveAs(db, string.Format("HatchTest_"));
            }
        }

        /// <summary>
        /// Builds a single hatch loop directly from 2D curves, with no boundary entities, then
        /// saves the drawing.
        /// </summary>
        void HatchTest_Curves2d()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord model = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        // The loop is filled curve by curve, and the order of the curves sets the
                        // path of the boundary.
                        HatchLoop loop = new HatchLoop(HatchLoopTypes.Default);
                        // The arc through (1,1), (1,2) and (2,2) has center (1.5,1.5) and radius
                        // about 0.707, and runs from (1,1) over (1,2) to (2,2).
                        loop.Curves.Add(new CircularArc2d(new Point2d(1, 1), new Point2d(1, 2), new Point2d(2, 2)));
                        // The two segments run (1,1) to (2,1) to (2,2), meeting both ends of the
                        // arc and closing the boundary.
                        loop.Curves.Add(new LineSegment2d(new Point2d(1, 1), new Point2d(2, 1)));
                        loop.Curves.Add(new LineSegment2d(new Point2d(2, 1), new Point2d(2, 2)));

                        using (Hatch h = new Hatch())
                        {      
                            // Database defaults are applied first, so the explicit settings that
                            // follow are not overwritten.
                            h.SetDatabaseDefaults(db);
                            // Non-associative, because the boundary is plain geometry rather than
                            // entity ids.
                            h.Associative = false;
                            h.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                            h.HatchStyle = HatchStyle.Normal;
                            // The loop is added before the hatch enters model space, and the
                            // transaction then takes it over.
                            h.AppendLoop(loop);
                            model.AppendEntity(h);
                            trans.AddNewlyCreatedDBObject(h, true);
                        }
                    }
                    trans.Commit();
                }
                // The saved file name starts with "HatchTest2_".
                SaveAs(db, string.Format("HatchTest2_"));
            }
        }

        #endregion
    }
}
