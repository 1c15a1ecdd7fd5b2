/*
 * Exercises the Teigha database transaction model through private test methods on the partial Test
 * class. Three helpers each open their own transaction on a database's TransactionManager: one
 * adds a circle to model space, one sets an entity's color index, and one puts a list of ids into
 * a new group. Transaction_Test chains these helpers inside an outer transaction and saves the
 * result. The Transaction_Test_N methods each build a fresh database and check, through Assert
 * calls and logged messages, several behaviours: how nesting, commit, abort and disposal change
 * NumberOfActiveTransactions; what GetAllObjects reports at each nesting level; and how entity
 * wrappers behave once their transaction or database has ended.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Geometry;

namespace TD_MgdTest
{
    partial class Test : TestCore
    {
        /// <summary>
        /// Adds a circle to model space in its own transaction and returns the circle's new
        /// ObjectId. The circle has radius 2, center (9, 3, 0) and a +Z normal. The block table is
        /// only read, to look up the model space record, which is opened for write so AppendEntity
        /// can add to it. Commit runs before the return, so the using blocks that dispose model,
        /// table and transaction on the way out come after the circle is already committed.
        /// </summary>
        private ObjectId CreateCircle(Database db) 
        {
            TransactionManager tm = db.TransactionManager;
            using (Transaction transaction = tm.StartTransaction())
            {
                using (BlockTable table = tm.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord model = tm.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3d center = new Point3d(9, 3, 0);
                        Vector3d normal = new Vector3d(0.0, 0.0, 1.0);
                        Circle circle = new Circle(center, normal, 2);
                        // AppendEntity gives the circle its ObjectId in this database; the id is
                        // held here so it can still be returned after the wrapper is disposed.
                        ObjectId id = model.AppendEntity(circle);
                        // Registering the new circle with the transaction is what lets the Commit
                        // on the next line keep it in the database.
                        tm.AddNewlyCreatedDBObject(circle, true);
                        transaction.Commit();
                        // The wrapper is disposed only after Commit has run.
                        circle.Dispose();
                        return id;

                    }
                }
            }
        }
        /// <summary>
        /// Sets the color index of one entity inside its own transaction; Transaction_Test, for
        /// example, passes 1. The third GetObject argument asks for the object to be opened even if
        /// it is erased. If the id is not an Entity, the as cast yields null and the assignment
        /// throws. That exception, or any other from opening or assigning, is caught and reported
        /// with WriteLine. Commit is then never reached, so the change is not kept, and the caller
        /// gets no other sign of the failure.
        /// </summary>
        private void changeColor(Database db, ObjectId entId, int newColor) 
        {
            TransactionManager tm = db.TransactionManager;
            using (Transaction transaction = tm.StartTransaction())
            {
                try
                {

                    using (Entity ent = tm.GetObject(entId, OpenMode.ForWrite, true) as Entity)
                    {
                        ent.ColorIndex = newColor;
                    }
                    transaction.Commit();
                }
                catch (System.Exception)
                {
                    WriteLine("Error in setting the color for the entity");
                }
                finally
                {
                    transaction.Dispose();
                }
            }
        }
        /// <summary>
        /// Creates a new Group from pGroupName, adds it to the database's group dictionary and
        /// appends every id in objIds to it, all in one transaction that is committed at the end.
        /// An empty objIds leaves the group with no members.
        /// </summary>
        private void createGroup(Database db, ObjectIdCollection objIds, String pGroupName)
        {
            TransactionManager tm = db.TransactionManager;
            using (Transaction transaction = tm.StartTransaction())
            {
                using (Group newgroup = new Group(pGroupName, true))
                {
                    // The dictionary is opened for write because SetAt adds an entry to it; the
                    // true argument also allows opening it if erased.
                    using (DBDictionary groupDict = tm.GetObject(db.GroupDictionaryId, OpenMode.ForWrite, true) as DBDictionary)
                    {
                        // The group is put into the dictionary before any id is appended, so it
                        // already belongs to the database when its members are added.
                        groupDict.SetAt("ASDK_NEWNAME", newgroup);

                        foreach (ObjectId Id in objIds)
                        {
                            newgroup.Append(Id);
                        }
                    }
                }
                transaction.Commit();
            }
        }
        /// <summary>
        /// Every helper starts its own transaction, which nests inside the outer one. The outer
        /// transaction is committed before saving.
        /// </summary>
        private void Transaction_Test()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    createNewLayer(db, "ASDK_MYLAYER");         
                    ObjectIdCollection coll = new ObjectIdCollection();
                    // The circle is added first and the line second, so count is 2 below and
                    // coll[count - 1], that is coll[1], is the line's id.
                    coll.Add(CreateCircle(db));
                    coll.Add(CreateLine(db));
                    int count = coll.Count;
                    // Color index 1 is applied only to the line; the circle keeps its original
                    // color.
                    changeColor(db, coll[count-1], 1);
                    // Both ids, the circle and the line, become members of the new group.
                    createGroup(db, coll, "ASDK_TEST_GROUP");
                    transaction.GetAllObjects(); // dummy method
                    TransactionManager tm = transaction.TransactionManager; //dummy
                    transaction.Commit();
                }
                SaveAs(db, String.Format("TransTest_"));
            }
        }

        /// <summary>
        /// Checks that NumberOfActiveTransactions counts nested transactions: starting two gives 2,
        /// aborting the inner leaves 1, and aborting the outer leaves 0. Each count is written to
        /// the log before its Assert, so a failing run still shows the value that was seen.
        /// </summary>
        private void Transaction_Test_1()
        {
            int activeTransactions = 0;
            using (Database db = CreateDatabase(true, true)) 
            {
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                    {
                        activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                        WriteToLog("Active transactions after starting 2nd one: " + activeTransactions.ToString());
                        Assert(activeTransactions == 2);
                        // Abort is called explicitly before the using block disposes transaction2;
                        // the next count is read only after that block has closed.
                        transaction2.Abort();
                    }
                    activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                    WriteToLog("Active transactions after aborting 2nd one: " + activeTransactions.ToString());
                    Assert(activeTransactions == 1);
                    transaction1.Abort();
                }
                activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                WriteToLog("Active transactions after aborting 1st one: " + activeTransactions.ToString());
                Assert(activeTransactions == 0);
            }
        }

        /// <summary>
        /// Checks that TopTransaction returns a reference to the transaction already running
        /// instead of starting one. The count is expected to stay 1 when TopTransaction is fetched
        /// and also after that reference is disposed by its using block. Disposing this reference
        /// is therefore expected not to end transaction1, which is still committed afterwards.
        /// </summary>
        private void Transaction_Test_2()
        {
            int activeTransactions = 0;
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                    WriteToLog("Active transactions when starting new one: " + activeTransactions.ToString());
                    Assert(activeTransactions == 1);
                    // With only transaction1 started, temp refers to it.
                    using (Transaction temp = db.TransactionManager.TopTransaction)
                    {
                        activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                        WriteToLog("Active transactions when took topTransaction: " + activeTransactions.ToString());
                        Assert(activeTransactions == 1);
                    }
                    activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                    WriteToLog("Active transactions after disposing 1 link to topTransaction: " + activeTransactions.ToString());
                    Assert(activeTransactions == 1);
                    transaction1.Commit();
                }
                activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                WriteToLog("Active transactions after end of transactions: " + activeTransactions.ToString());
                Assert(activeTransactions == 0);
            }
        }

        /// <summary>
        /// Checks that transactions ended only by disposal, with neither Commit nor Abort, leave
        /// the active count. The four stacked using statements start four nested transactions and
        /// dispose them in reverse order when the empty block ends, so the count is expected back
        /// at 0. The second group repeats this through one TransactionManager reference held in tm,
        /// instead of reading db.TransactionManager for each start.
        /// </summary>
        private void Transaction_Test_3()
        {
            int activeTransactions = 0;

            using (Database db = CreateDatabase(true, true))
            {
                using (db.TransactionManager.StartTransaction())
                using (db.TransactionManager.StartTransaction())
                using (db.TransactionManager.StartTransaction())
                using (db.TransactionManager.StartTransaction())
                { }


                activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                // The message reads the count again instead of using activeTransactions; both
                // reads happen with no transaction in between, so they agree.
                WriteToLog(String.Format("NumberOfActiveTransactions should be 0, and is {0}", db.TransactionManager.NumberOfActiveTransactions));
                Assert(activeTransactions == 0);

                TransactionManager tm = db.TransactionManager;
                using (tm.StartTransaction())
                using (tm.StartTransaction())
                using (tm.StartTransaction())
                using (tm.StartTransaction())
                { }

                activeTransactions = db.TransactionManager.NumberOfActiveTransactions;
                WriteToLog(String.Format("NumberOfActiveTransactions should be 0, and is {0}", db.TransactionManager.NumberOfActiveTransactions));
                Assert(activeTransactions == 0);

            }

        }

        /// <summary>
        /// Disposes a TransactionManager obtained from db.TransactionManager, then fetches the
        /// manager twice more. A transaction is started through one of the fetched managers, and
        /// the test expects both to report the same NumberOfActiveTransactions while it runs. The
        /// database here comes from the Database constructor directly rather than CreateDatabase,
        /// and it is not saved.
        /// </summary>
        private void Transaction_Test_4()
        {

            using (Database db = new Database(true, true))
            {
                using (TransactionManager unused = db.TransactionManager)
                {
                }

                TransactionManager testedTM = db.TransactionManager;
                TransactionManager tm = db.TransactionManager;
                using (Transaction unused = testedTM.StartTransaction())
                {
                    // Only equality of the two counts is checked, not their value.
                    Assert(tm.NumberOfActiveTransactions == testedTM.NumberOfActiveTransactions);
                }

            }

        }

        /// <summary>
        /// Logs the open state of a circle wrapper around two transactions, with no assertions. The
        /// circle is created outside any transaction and added to the current space in the first
        /// transaction, and IsWriteEnabled and IsReadEnabled are logged before and after Commit.
        /// The second transaction opens the same object by ObjectId for write into circle2. The
        /// flags logged around that second commit are still read from the first wrapper, circle.
        /// circle2's id and radius are read after its transaction has ended, and the database is
        /// then saved.
        /// </summary>
        private void Transaction_Test_5()
        {
            bool writeEnabled = false;
            bool readEnabled = false;

            using (Database db = CreateDatabase(true, true))
            {
                Circle circle  = new Circle(new Point3d(0, 0, 0), new Vector3d(0.0, 0.0, 1.0), 5);
                Circle circle2 = null;
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    // ObjectId.GetObject takes no transaction argument; it runs while the
                    // transaction started just above is the only active one.
                    using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        ms.AppendEntity(circle);
                        transaction.AddNewlyCreatedDBObject(circle, true);
                    }
                    writeEnabled = circle.IsWriteEnabled;
                    readEnabled = circle.IsReadEnabled;
                    WriteToLog("before transaction commit, circle's IsWriteEnabled is " + writeEnabled.ToString() + " and IsReadEnabled is " + readEnabled.ToString());
                    transaction.Commit();
                    writeEnabled = circle.IsWriteEnabled;
                    readEnabled = circle.IsReadEnabled;
                    WriteToLog("after transaction commit, circle's IsWriteEnabled is " + writeEnabled.ToString() + " and IsReadEnabled is " + readEnabled.ToString());
                }
                // The ObjectId was assigned by AppendEntity and is read here, after the
                // transaction has ended, through the original wrapper.
                WriteToLog("circle has objectId " + circle.ObjectId.ToString() + " and radius " + circle.Radius.ToString());
                using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                {
                    // circle2 is a separate variable from circle; the flags logged below still
                    // come from circle.
                    circle2 = (Circle)transaction2.GetObject(circle.ObjectId, OpenMode.ForWrite);
                    writeEnabled = circle.IsWriteEnabled;
                    readEnabled = circle.IsReadEnabled;
                    WriteToLog("before transaction commit, circle's IsWriteEnabled is " + writeEnabled.ToString() + " and IsReadEnabled is " + readEnabled.ToString());
                    transaction2.Commit();
                    writeEnabled = circle.IsWriteEnabled;
                    readEnabled = circle.IsReadEnabled;
                    WriteToLog("after transaction commit, circle's IsWriteEnabled is " + writeEnabled.ToString() + " and IsReadEnabled is " + readEnabled.ToString());
                }
                WriteToLog("circle has objectId " + circle2.ObjectId.ToString() + " and radius " + circle2.Radius.ToString());
                SaveAs(db, String.Format("TransTest_"));
            }
        }

        /// <summary>
        /// Checks that entity wrappers can still be read after both their transaction and their
        /// database have been disposed. The first circle, with radius 5.0, is kept in circle1, and
        /// its radius is asserted after both using blocks have closed. The second circle is
        /// committed with radius 5.0, reopened for write in a second transaction, set to 10.0 and
        /// committed, and its radius is expected to read 10.0 after that database is gone. No using
        /// block owns circle1 or circle2, so each is disposed explicitly once checked.
        /// </summary>
        private void Transaction_Test_21()
        {
            Circle circle1;
            Circle circle2;
            ObjectId circleId;
            double radius;
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        // The parameterless Circle is given only a radius of 5.0 before it is
                        // appended.
                        Circle circle = new Circle();
                        circle.Radius = 5.0;
                        ms.AppendEntity(circle);
                        transaction.AddNewlyCreatedDBObject(circle, true);
                        circle1 = circle;
                    }
                    transaction.Commit();
                }
            }

            radius = circle1.Radius;

            Assert(radius == 5.0); // verify that circle is still valid and that we can read from circle1
            circle1.Dispose();

            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        Circle circle = new Circle();
                        circle.Radius = 5.0;
                        ms.AppendEntity(circle);
                        transaction.AddNewlyCreatedDBObject(circle, true);
                        // Only the id is kept from this transaction; the next transaction reopens
                        // the object from it.
                        circleId = circle.ObjectId;
                    }
                    transaction.Commit();
                }
                using (Transaction transaction = db.TransactionManager.StartTransaction())
                {
                    circle2 = (Circle)transaction.GetObject(circleId, OpenMode.ForWrite);
                    circle2.Radius = 10.0;
                    transaction.Commit();
                }
            }

            WriteToLog("circle radius: " + circle2.Radius.ToString());
            Assert(circle2.Radius == 10.0); // verify that changes to circle2 are reflected then transaction is committed

            // Allocates 100000 new Circle wrappers, held in array while circle2 is still alive;
            // none of them is appended to a database.
            object[] array = new object[100000];
            for (int i = 0; i < 100000; i++)
            {
                array[i] = new Circle();
            }
            circle2.Dispose();
          }


        /// <summary>
        /// Test that child transaction does not show parent transaction's objects
        /// </summary>
        private void Transaction_Test_6()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    // transaction2 is nested in transaction1 and is the innermost transaction when
                    // the current space is opened below.
                    using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                        {
                            Line line = new Line(new Point3d(1.0, 1.0, 0.0), new Point3d(10.0, 10.0, 0.0));
                            ms.AppendEntity(line);
                            transaction2.AddNewlyCreatedDBObject(line, true);
                            DBObjectCollection allobj2 = transaction2.GetAllObjects();
                            // The child is expected to list two objects: the model space record
                            // opened while it was innermost, and the newly added line.
                            Assert(allobj2.Count == 2);
                        }
                        transaction2.Commit();
                    }
                    DBObjectCollection allobj1 = transaction1.GetAllObjects();
                    // After the child commits, the parent is expected to list neither of those
                    // objects.
                    Assert(allobj1.Count == 0);
                }
            }

        }


        /// <summary>
        /// Test that child transaction DOES NOT show parents objects
        /// </summary>
        private void Transaction_Test_7()
        {
            using (Database db = CreateDatabase(true, true))
            {
                Line addedLine;
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    // Model space and the circle are opened and added while transaction1 is the
                    // only transaction, and the test later expects transaction1 to list both.
                    using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Circle circle = new Circle(new Point3d(0, 0, 0), new Vector3d(0.0, 0.0, 1.0), 5);
                        ms.AppendEntity(circle);
                        transaction1.AddNewlyCreatedDBObject(circle, true);
                        using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                        {
                            // The current space is opened a second time into ms2 inside the child;
                            // the child is still expected to list only the line, a count of 1.
                            using (BlockTableRecord ms2 = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                            {
                                Line line = new Line(new Point3d(1.0, 1.0, 0.0), new Point3d(10.0, 10.0, 0.0));
                                ms2.AppendEntity(line);
                                transaction2.AddNewlyCreatedDBObject(line, true);
                                DBObjectCollection allobj2 = transaction2.GetAllObjects();
                                Assert(allobj2.Count == 1);
                                Assert(allobj2.Contains(line));
                                Assert(!allobj2.Contains(circle));
                                Assert(!allobj2.Contains(ms));
                                addedLine = line;
                            }
                            transaction2.Commit();
                        }
                        DBObjectCollection allobj1 = transaction1.GetAllObjects();
                        // After the child commits, the parent is expected to list only its own two
                        // objects, ms and circle, and not the line added in the child.
                        Assert(allobj1.Count == 2);
                        Assert(allobj1.Contains(ms));
                        Assert(allobj1.Contains(circle));
                        Assert(!allobj1.Contains(addedLine));
                    }
                }
            }

        }

        /// <summary>
        /// calls getAllObjects, and checks that child transaction only has 1 new object, and parent transaction still has 0
        /// </summary>
        private void Transaction_Test_8()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                    {
                        // Three levels of nesting; the line is added in the innermost,
                        // transaction3, which commits before transaction4 starts at the same
                        // depth.
                        using (Transaction transaction3 = db.TransactionManager.StartTransaction())
                        {
                            using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                            {
                                Line line = new Line(new Point3d(1.0, 1.0, 0.0), new Point3d(10.0, 10.0, 0.0));
                                ms.AppendEntity(line);
                                transaction3.AddNewlyCreatedDBObject(line, true);
                            }
                            transaction3.Commit();
                        }
                        using (Transaction transaction4 = db.TransactionManager.StartTransaction())
                        {
                            DBObjectCollection allobj4 = transaction4.GetAllObjects();
                            // transaction4 has opened nothing itself, so it is expected to list no
                            // objects.
                            Assert(allobj4.Count == 0);
                        }
                        DBObjectCollection allobj2 = transaction2.GetAllObjects();
                        // Neither transaction2 nor, below, transaction1 is expected to list the
                        // line committed from transaction3.
                        Assert(allobj2.Count == 0);
                    }
                    DBObjectCollection allobj1 = transaction1.GetAllObjects();
                    Assert(allobj1.Count == 0);
                }
            }

        }


        /// <summary>
        /// Tests translating an object back-and-forth
        /// </summary>
        private void Transaction_Test_17()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Circle circle = new Circle(new Point3d(0, 0, 0), new Vector3d(0.0, 0.0, 1.0), 5);
                        ms.AppendEntity(circle);
                        transaction1.AddNewlyCreatedDBObject(circle, true);
                        // transaction2 starts while ms is still open in transaction1, and the line
                        // is appended through that same ms wrapper.
                        using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                        {
                            Line line = new Line(new Point3d(1.0, 1.0, 0.0), new Point3d(10.0, 10.0, 0.0));

                            ms.AppendEntity(line);
                            transaction2.AddNewlyCreatedDBObject(line, true);
                            DBObjectCollection allobj = transaction2.GetAllObjects();
                            // The child is expected to count only the line, while the parent
                            // counts ms and the circle, 2 in all.
                            Assert(allobj.Count == 1);
                            allobj = transaction1.GetAllObjects();
                            Assert(allobj.Count == 2);
                            // Changing the parent's circle while the child is active is expected
                            // not to add the circle to the child's list, which stays at 1.
                            circle.Center = new Point3d(1.0, 1.0, 0.0);
                            allobj = transaction2.GetAllObjects();
                            Assert(allobj.Count == 1);
                            // Opening the color dictionary through transaction2 is expected to add
                            // it to the child's objects, raising the count from 1 to 2.
                            using (transaction2.GetObject(db.ColorDictionaryId, OpenMode.ForRead))
                            {
                                allobj = transaction2.GetAllObjects();
                                Assert(allobj.Count == 2);
                            }
                            // Opening the same dictionary a second time is expected not to add a
                            // duplicate, so the count stays at 2.
                            using (transaction2.GetObject(db.ColorDictionaryId, OpenMode.ForRead))
                            {
                                allobj = transaction2.GetAllObjects();
                                Assert(allobj.Count == 2);
                            }
                            // Disposing the wrappers returned by GetObject is expected not to
                            // remove the dictionary from the child's list, and the parent still
                            // reports 2.
                            allobj = transaction2.GetAllObjects();
                            Assert(allobj.Count == 2);
                            allobj = transaction1.GetAllObjects();
                            Assert(allobj.Count == 2);
                            transaction2.Commit();
                        }
                        transaction1.Commit();
                    }


                }
            }
        }

        /// <summary>
        /// Tests calling AddNewlyCreatedDBObject twice
        /// </summary>
        private void Transaction_Test_9()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Circle circle = new Circle(new Point3d(0, 0, 0), new Vector3d(0.0, 0.0, 1.0), 5);
                        ms.AppendEntity(circle);
                        transaction1.AddNewlyCreatedDBObject(circle, true);
                        using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                        {
                            Line line = new Line(new Point3d(1.0, 1.0, 0.0), new Point3d(10.0, 10.0, 0.0));

                            ms.AppendEntity(line);
                            transaction2.AddNewlyCreatedDBObject(line, true);
                            // A second AddNewlyCreatedDBObject for the line through the same
                            // transaction is expected to throw a Teigha.Runtime.Exception whose
                            // Message is eNotNewlyCreated.
                            bool caughtException = false;
                            try
                            {
                                transaction2.AddNewlyCreatedDBObject(line, true);
                            }
                            catch (Teigha.Runtime.Exception e)
                            {
                                Assert(e.Message == "eNotNewlyCreated");
                                caughtException = true;
                            }
                            Assert(caughtException == true);
                            caughtException = false;
                            // The parent, transaction1, is expected to refuse the line the same
                            // way, since the line was already added through the child.
                            try
                            {
                                transaction1.AddNewlyCreatedDBObject(line, true);
                            }
                            catch (Teigha.Runtime.Exception e)
                            {
                                Assert(e.Message == "eNotNewlyCreated");
                                caughtException = true;
                            }
                            Assert(caughtException == true);
                            transaction2.Commit();
                        }
                        transaction1.Commit();
                    }
                }


                // Second case: the circle is added through the parent and then offered to a child.
                // Neither transaction is committed.
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Circle circle = new Circle(new Point3d(0, 0, 0), new Vector3d(0.0, 0.0, 1.0), 5);
                        ms.AppendEntity(circle);
                        transaction1.AddNewlyCreatedDBObject(circle, true);
                        using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                        {
                            bool caughtException = false;
                            try
                            {
                                transaction2.AddNewlyCreatedDBObject(circle, true);
                            }
                            catch (Teigha.Runtime.Exception e)
                            {
                                Assert(e.Message == "eNotNewlyCreated");
                                caughtException = true;
                            }
                            Assert(caughtException == true);
                        }
                    }
                }

                // Third case: an open-close transaction, with model space found through
                // SymbolUtilityServices rather than the current space. The repeated add is outside
                // any try block, so it is expected not to throw, unlike the cases in nested
                // transactions above.
                using (Transaction transaction1 = db.TransactionManager.StartOpenCloseTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)transaction1.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite))
                    {
                        Point3d center = new Point3d(9, 3, 0);
                        Vector3d normal = new Vector3d(0.0, 0.0, 1.0);
                        Circle circle = new Circle(center, normal, 2);
                        ms.AppendEntity(circle);
                        transaction1.AddNewlyCreatedDBObject(circle, true);

                        // this should have no effect
                        transaction1.AddNewlyCreatedDBObject(circle, true);

                        transaction1.GetAllObjects();
                    }
                }
            }
        }

        /// <summary>
        /// Tests calling modifying a circle
        /// Calls get all objects before and after modification to check that both sets of calls result in the same
        /// objects changing
        /// </summary>
        private void Transaction_Test_10()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction transaction1 = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Circle circle = new Circle(new Point3d(0, 0, 0), new Vector3d(0.0, 0.0, 1.0), 5);
                        ms.AppendEntity(circle);
                        transaction1.AddNewlyCreatedDBObject(circle, true);
                        // The circle added just above is expected to appear in this collection;
                        // the loop finds it by ObjectId and moves its center to (1, 1, 0).
                        DBObjectCollection allobj1 = transaction1.GetAllObjects();
                        Circle circleCopy = null;
                        foreach (DBObject obj in allobj1)
                        {
                            if (obj.ObjectId == circle.ObjectId)
                            {
                                ((Circle)obj).Center = new Point3d(1, 1, 0);
                                circleCopy = (Circle)obj;
                            }
                        }

                        // A second GetAllObjects is searched the same way, and the Assert compares
                        // the X of both finds, which is 1 when the edit carried over. If either
                        // search finds no match, its variable stays null and the Assert line
                        // throws.
                        DBObjectCollection allobj2 = transaction1.GetAllObjects();
                        Circle circleCopy2 = null;
                        foreach (DBObject obj in allobj2)
                        {
                            if (obj.ObjectId == circle.ObjectId)
                            {
                                circleCopy2 = (Circle)obj;
                            }
                        }

                        Assert(circleCopy.Center.X == circleCopy2.Center.X);
                    }
                    transaction1.Commit();
                }
            }
        }
    }
}
