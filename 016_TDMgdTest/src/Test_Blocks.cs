/*
 * Exercises block-related parts of the Teigha .NET database API against drawings it creates or
 * reads. It covers attaching and reloading an external reference and round-tripping its block
 * record properties, building a block and placing it as MInsertBlock arrays, and copying dynamic
 * block property values between two references. It also walks and queries an xref graph and lists
 * a space's draw order. Most tests do their work inside one transaction, commit it only after the
 * steps succeed, and then write the drawing with SaveAs under a fixed name prefix. Checks go
 * through Assert, and output goes through WriteLine, PrintAllProps and TestCore.WriteToLog from
 * the shared test base.
 */
using System.Text;
using System.IO;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Teigha.Colors;


namespace TD_MgdTest
{
    partial class Test : TestCore
    {
        /// <summary>
        /// Attaches Circles.dwg as an xref block named ExtBlock, references it from model space,
        /// reloads it, then checks and sets properties on its block table record before committing
        /// and saving.
        /// </summary>
        void ExternalBlockTest()
        {
            using (var pDb = CreateDatabase(true, true))
            {
                var tm = pDb.TransactionManager;
                using (Transaction pTr = tm.StartTransaction())
                {
                    string xrefPath = GetFileForRead("Circles.dwg");
		
                    string blockName = "ExtBlock";
                    // The returned id is the xref's block table record; it is used for the insert,
                    // the reload and the property checks below.
                    ObjectId id = pDb.AttachXref(xrefPath, blockName);
                    
                    using (BlockTable pBlkTable = tm.GetObject(pDb.BlockTableId, OpenMode.ForRead)as BlockTable)
                    {
                        using (BlockTableRecord pSpaceRec = pTr.GetObject(pBlkTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                        {
                            addInsert(pSpaceRec, id, 1, 1);
                        }
                    }

                    // ReloadXrefs takes a collection, so the single id is wrapped in a one-element
                    // array.
                    ObjectIdCollection idColl = new ObjectIdCollection(new ObjectId[] { id });
                    pDb.ReloadXrefs(idColl);

                    using (BlockTableRecord pTblRec = tm.GetObject(id, OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Assert(xrefPath == pTblRec.PathName);
                        Assert(blockName == pTblRec.Name);

		                // pTblRecFull is read again after IsFromOverlayReference is changed
		                // through pTblRec, so the assert there checks that the change is visible
		                // through this second handle.
		                BlockTableRecord pTblRecFull = pTblRec.IncludingErased;

                        Database pXRefDb = pTblRec.GetXrefDatabase(false);

                        // Expected flags for this attached xref: not a layout, anonymous or
                        // dynamic, with no attribute definitions or preview icon, and not an
                        // overlay.
                        Assert(!pTblRec.IsLayout);
                        Assert(!pTblRec.IsAnonymous);
                        Assert(!pTblRec.IsDynamicBlock);
                        Assert(pTblRec.IsFromExternalReference);
                        Assert(!pTblRec.HasAttributeDefinitions);
                        Assert(!pTblRec.HasPreviewIcon);
                        Assert(!pTblRec.IsFromOverlayReference);

                        Point3d pnt = new Point3d(1, 2, 3);

                        pTblRec.Origin = pnt;
                        Assert(pnt == pTblRec.Origin);

                        ObjectId pId1 = pTblRec.BlockBeginId;
                        ObjectId pId2 = pTblRec.BlockEndId;

                        XrefStatus status = pTblRec.XrefStatus;
                        // After the reload the xref must be reported as resolved.
                        Assert(XrefStatus.Resolved == pTblRec.XrefStatus);

                        pTblRec.Units = UnitsValue.Inches;
                        Assert(UnitsValue.Inches == pTblRec.Units);

                        string comments = "Comments string";
                        pTblRec.Comments = comments;
                        Assert(comments == pTblRec.Comments);

                        pTblRec.BlockScaling = BlockScaling.Any;
                        Assert(BlockScaling.Any == pTblRec.BlockScaling);

                        pTblRec.Explodable = true;
                        Assert(pTblRec.Explodable);

                        pTblRec.IsUnloaded = false;
                        Assert(!pTblRec.IsUnloaded);

                        BinaryData icon = pTblRec.PreviewIcon;
                        ObjectId layoutId = pTblRec.LayoutId;

                        pTblRec.UpdateAnonymousBlocks();

                        // The overlay flag is turned on only for the check and then cleared, so
                        // the committed record stays an attached xref.
                        pTblRec.IsFromOverlayReference = true;
                        Assert(pTblRecFull.IsFromOverlayReference);
                        pTblRec.IsFromOverlayReference = false;
                    }
                    pTr.Commit();
                }
                SaveAs(pDb, string.Format("ExternalBlock_test_"));
            }
        }

        /// <summary>
        /// Creates a block table record called name, adds it to the block table, then appends each
        /// entity in entArr and registers it with tm. It returns the id from Add. An empty entArr
        /// yields an empty block. The table is opened through the id's GetObject, so a transaction
        /// must already be running on tm.
        /// </summary>
        ObjectId BlockInsert(Database pDb, TransactionManager tm, string name, params Entity[] entArr)
        {
            ObjectId ret;
            using (BlockTable pBlkTbl = pDb.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable)
            {
                using (BlockTableRecord pBlkTblRec = new BlockTableRecord())
                {
                    pBlkTblRec.Name = name;
                    ret = pBlkTbl.Add(pBlkTblRec);
                    foreach (Entity pEnt in entArr)
                    {
                        pBlkTblRec.AppendEntity(pEnt);
                        tm.AddNewlyCreatedDBObject(pEnt, true);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Defines a block holding one line, then adds two MInsertBlock arrays of it to the current
        /// space, one built through the constructor and one through properties.
        /// </summary>
        void MInsertBlockTest()
        {
            using (var pDb = CreateDatabase(true, true))
            {
                TransactionManager tm = pDb.TransactionManager;
                using (Transaction pTr = tm.StartTransaction())
                {
                    using (BlockTableRecord pBldRec = new BlockTableRecord())
                    {
                        // Stays Null unless Add returns an id, which the check after the line is
                        // appended relies on.
                        ObjectId blockTableRecId = ObjectId.Null;
                        pBldRec.Name = "Simle Block";
                        pBldRec.Comments = "Comments Block";
                        pBldRec.BlockScaling = BlockScaling.Any;
                        pBldRec.Explodable = true;
                        pBldRec.PathName = "PathName block";
                        pBldRec.Origin = new Point3d(1, 2, 5);
                        pBldRec.Units = UnitsValue.Centimeters;

                        using (BlockTable pBlkTbl = pDb.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable)
                        {
                            blockTableRecId = pBlkTbl.Add(pBldRec);
                        }
                        using (Line pL = new Line(new Point3d(0, 0, 0), new Point3d(10, 10, 10)))
                        {
                            pBldRec.AppendEntity(pL);
                            tm.AddNewlyCreatedDBObject(pL, true);
                        }

                        // Returning here leaves the transaction uncommitted and skips SaveAs, so
                        // nothing is written.
                        if (blockTableRecId.IsNull)
                            return;

                        using (BlockTableRecord pSpaceRec = pDb.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord)
                        {
                            // The shorts are the column and row counts and the doubles the column
                            // and row spacings, giving 10 × 15 = 150 placements of the block.
                            using (MInsertBlock pMiBlckRef = new MInsertBlock(Point3d.Origin, blockTableRecId, (short)10, (short)15, 20.0, 10.0))

                            {
                                pSpaceRec.AppendEntity(pMiBlckRef);
                                tm.AddNewlyCreatedDBObject(pMiBlckRef, true);
                            }
                            // Built from the default constructor: 2 columns by 2 rows gives 4
                            // placements, offset 0 and 30 along x and 0 and 20 along y from (10,
                            // 12, 12) before any rotation.
                            using (MInsertBlock pMiBlckRef = new MInsertBlock())
                            {
                                pMiBlckRef.BlockTableRecord = blockTableRecId;
                                pMiBlckRef.Position = new Point3d(10, 12, 12);

                                pMiBlckRef.Columns = (short)2;
                                pMiBlckRef.Rows = (short)2;

                                pMiBlckRef.ColumnSpacing = 30.0;
                                pMiBlckRef.RowSpacing = 20.0;

                                // The dump is taken before the entity is appended, so it shows the
                                // array while it is not yet in the database.
                                PrintAllProps(pMiBlckRef, true);

                                pSpaceRec.AppendEntity(pMiBlckRef);
                                tm.AddNewlyCreatedDBObject(pMiBlckRef, true);
                            }
                        }
                        pTr.Commit();
                    }

                }
                SaveAs(pDb,string.Format("MInsertBlock_test_"));
            }
        }

        /// <summary>
        /// Reads Test.dwg, fetches two block references by fixed handles, and copies dynamic
        /// property values from the first to the second where the names match.
        /// </summary>
        void DynBlockPropChangeTest()
        {
            string fileName = GetFileForRead("Test.dwg", "*.dwg");
            using (Database pDb = CreateDatabase(false, true))
            {
                pDb.ReadDwgFile(fileName, System.IO.FileShare.Read, false, "");
                Teigha.DatabaseServices.TransactionManager tm = pDb.TransactionManager;

                using (Transaction pTr = tm.StartTransaction())
                {
                    // Both handles belong to Test.dwg; the as casts give null when an object is
                    // not a BlockReference, and the check below then skips the copy.
                    BlockReference pRef1 = tm.GetObject(pDb.GetObjectId(false, new Handle(14638), 0), OpenMode.ForWrite) as BlockReference;
                    BlockReference pRef2 = tm.GetObject(pDb.GetObjectId(false, new Handle(14011), 0), OpenMode.ForWrite) as BlockReference;
                    // When either reference is missing or not dynamic, the transaction is not
                    // committed and the drawing is saved without changes.
                    if (pRef1 != null && pRef1.IsDynamicBlock && pRef2 != null && pRef2.IsDynamicBlock)
                    {
                        DynamicBlockReferencePropertyCollection pDynProps = pRef1.DynamicBlockReferencePropertyCollection;
                        DynamicBlockReferencePropertyCollection pDynProps2 = pRef2.DynamicBlockReferencePropertyCollection;
                        // Properties are paired by position, and the loop runs over the second
                        // collection's count while indexing the first with the same i. A value is
                        // copied only when both names at that index agree; for example, if index 2
                        // is Distance1 in both, the second takes the first's value, and reordered
                        // names are left alone.
                        for (int i = 0; i < pDynProps2.Count; i++)
                        {
                            DynamicBlockReferenceProperty prop = pDynProps[i];
                            DynamicBlockReferenceProperty prop2 = pDynProps2[i];
                            if (prop.PropertyName == prop2.PropertyName)
                            {
                                prop2.Value = prop.Value;
                            }
                        }
                        pTr.Commit();
                    }
                }
                SaveAs(pDb, string.Format("DynBlockPropChangeTest_"));
            }
        }

        /// <summary>
        /// Prints an xref graph depth first: one leading space per level, then the node's name, its
        /// properties, and each outgoing node at level + 1. A null node, including an outgoing node
        /// that is not an XrefGraphNode, ends that branch.
        /// </summary>
        void printTree(XrefGraphNode node, int level)
        {
            if (null == node)
            {
                return;
            }
            StringBuilder tabs = new StringBuilder();
            for (int t = 0; t < level; t++)
            {
                tabs.Append(" ");
            }

            tabs.Append(node.Name);
            WriteLine(tabs.ToString());

            PrintAllProps(node, true);


            level++;
            for (int i = 0; i < node.NumOut; i++)
            {
                printTree(node.Out(i) as XrefGraphNode, level);
            }
        }

        /// <summary>
        /// Reads xref.dwg and prints its xref tree from the host drawing. It then looks up nodes by
        /// index, name, database and record id, expecting three nodes, with ArcTest_TEIGHA at index
        /// 1 and CircleTest_TEIGHA at index 2. Afterwards it drives the generic Graph API on a
        /// small separate graph.
        /// </summary>
        void GraphTest()
        {
            string fileName = GetFileForRead("xref.dwg");
            using (Database pDb = CreateDatabase(false, true))
            {
                pDb.ReadDwgFile(fileName, System.IO.FileShare.Read, true, "");
                XrefGraph pGraph = pDb.GetHostDwgXrefGraph(true);
                printTree(pGraph.HostDrawing, 0);
                int count = pGraph.NumNodes;
                var hostDrawing = pGraph.Node(0);
                XrefGraphNode pNode1 = pGraph.Node(1) as XrefGraphNode;
                XrefGraphNode pNode2 = pGraph.Node(2) as XrefGraphNode;
                XrefGraphNode pNode0 = pGraph.GetXrefNode(0);
                var objId = pNode0.BlockTableRecordId;
                bool isNested = pNode0.IsNested;
                XrefStatus status = pNode0.XrefStatus;
                var pNode1_1 = pGraph.GetXrefNode(1) as XrefGraphNode;
                Assert(pNode1_1.Name == string.Format("ArcTest_TEIGHA"));
                var pNode2_1 = pGraph.GetXrefNode(2) as XrefGraphNode;
                Assert(pNode2_1.Name == string.Format("CircleTest_TEIGHA"));
                // The lookup by name must return the same node that index 2 returned.
                var pNode3 = pGraph.GetXrefNode("CircleTest_TEIGHA") as XrefGraphNode;
                Assert(pNode3 == pNode2_1);
                var pNode4 = pGraph.GetXrefNode(pNode0.Database);
                var pNode5 = pGraph.GetXrefNode(pNode1_1.BlockTableRecordId);
                Assert(!pGraph.IsEmpty);
                // The host and the two xrefs make three nodes.
                Assert(3 == pGraph.NumNodes);
                var pNode9 = pGraph.Node(1);
                var pNode10 = pGraph.RootNode;

                Edge[] pEdges = pGraph.GetOutgoing();
                // A separate graph of plain nodes: edges g1→g2 and g2→g1 form a two-node cycle,
                // which FindCycles is run on from g1. The g2→g1 edge is then broken before the
                // graph is cleared, g2 is deleted and the graph is reset.
                Graph pGraph2 = new Graph(new GraphNode());
                Graph.Create(pGraph.UnmanagedObject, false);
                GraphNode g1 = new GraphNode();
                GraphNode g2 = new GraphNode();
                pGraph2.AddNode(g1);
                pGraph2.AddNode(g2);
                pGraph2.AddEdge(g1, g2);
                pGraph2.AddEdge(g2, g1);
                pGraph2.FindCycles(g1);
                pGraph2.BreakCycleEdge(g2, g1);
                pGraph2.ClearAll(0);
                pGraph2.DelNode(g2);
                
                pGraph2.Reset();
            }
        }

        /// <summary>
        /// Reads draft1.dwg, resolves its xrefs and checks IsNested for xref nodes 1 to 4: nodes 2
        /// and 4 must be nested and nodes 1 and 3 not. Each result is logged as its name followed
        /// by TRUE or FALSE.
        /// </summary>
        void IsNestedXRef_Test()
        {
            const string fileName = "draft1.dwg";
            string resolvedFileName = GetFileForRead(fileName);

            var pGraph = default(XrefGraph);
            using (var pDb = new Database(false, true))
            {
                pDb.ReadDwgFile(resolvedFileName, System.IO.FileShare.Read, true, null);
                // Xrefs are resolved before the graph is taken, so the graph is built from the
                // resolved references.
                pDb.ResolveXrefs(false, true);

                pGraph = pDb.GetHostDwgXrefGraph(true);
                // When no graph is returned, nothing is logged or asserted.
                if (pGraph != null)
                {
                    {
                        // Each check sits in its own block so the same local names can be reused
                        // for every node index.
                        var node = pGraph.GetXrefNode(1) as XrefGraphNode;
                        var isNestedRes = node.IsNested;
                        var strRes = node.IsNested ? "TRUE" : "FALSE";

                        TestCore.WriteToLog($@"{node.Name}: {strRes}");
                        Assert(!isNestedRes);
                    }

                    {
                        var node = pGraph.GetXrefNode(2) as XrefGraphNode;
                        var isNestedRes = node.IsNested;
                        var strRes = node.IsNested ? "TRUE" : "FALSE";

                        TestCore.WriteToLog($@"{node.Name}: {strRes}");
                        Assert(isNestedRes);
                    }

                    {
                        var node = pGraph.GetXrefNode(3) as XrefGraphNode;
                        var isNestedRes = node.IsNested;
                        var strRes = node.IsNested ? "TRUE" : "FALSE";

                        TestCore.WriteToLog($@"{node.Name}: {strRes}");
                        Assert(!isNestedRes);
                    }

                    {
                        var node = pGraph.GetXrefNode(4) as XrefGraphNode;
                        var isNestedRes = node.IsNested;
                        var strRes = node.IsNested ? "TRUE" : "FALSE";

                        TestCore.WriteToLog($@"{node.Name}: {strRes}");
                        Assert(isNestedRes);
                    }
                }
            }
        }

        /// <summary>
        /// Reads DrawOrder.dwg and prints the object ids from the current space's ACAD_SORTENTS
        /// draw order table, first the full order and then the relative one. Objects are opened
        /// with Open rather than through a transaction.
        /// </summary>
        void DrawOrderTableTest()
        {
            string fileName = GetFileForRead("DrawOrder.dwg");
            using (Database pDb = CreateDatabase(false, true))
            {
                pDb.ReadDwgFile(fileName, System.IO.FileShare.Read, false, "");
                using (BlockTableRecord pSpaceRec = pDb.CurrentSpaceId.Open(OpenMode.ForWrite) as BlockTableRecord)
                {
                    // The as casts give null when the opened object is of another type, and the
                    // null checks then skip the listing without output.
                    DBDictionary pExtDict = pSpaceRec.ExtensionDictionary.Open(OpenMode.ForWrite) as DBDictionary;
                    if (null != pExtDict)
                    {
                        DrawOrderTable pTable = pExtDict.GetAt("ACAD_SORTENTS").Open(OpenMode.ForRead) as DrawOrderTable;
                        if (null != pTable)
                        {
                            // Both lists are gathered in one array so a single loop prints them,
                            // with the header chosen by index: 0 gives FullDrawOrder and 1 gives
                            // RelativeDrawOrder.
                            ObjectIdCollection[] colArr = new ObjectIdCollection[] {
                                pTable.GetFullDrawOrder(0), pTable.GetRelativeDrawOrder(0) };
                            for (int i = 0; i < 2; i++)
                            {
                                WriteLine(0 == i ? "FullDrawOrder" : "RelativeDrawOrder");
                                foreach (ObjectId id in colArr[i])
                                    WriteLine("Objectid = " + id.ToString());

                            }
                        }
                    }
                }
            }
        }
    }
}
