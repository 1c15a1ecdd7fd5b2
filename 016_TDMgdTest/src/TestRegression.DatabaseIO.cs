/*
 * Regression checks for the Teigha .NET database layer, each a private or public method on the
 * shared TestRegression/TestCore fixture. They cover database events, ACIS import, Wblock,
 * ObjectIdCollection enumeration, raster image file names, DXF parsing, polyface meshes,
 * transaction rules, grip data, mline styles and hatch areas. Most methods follow one pattern:
 * take an input file from GetFileForRead, build a Database with CreateDatabase, read or import it,
 * then open objects through a transaction and Assert on counts, names or values. The
 * database-event test shares state through the iCounter field, which it resets before each phase
 * and checks once that phase's databases are disposed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

namespace TD_MgdTest
{
    internal partial class TestRegression : TestCore
    {
        #region Database
        #region DatabaseToBeDestroyed_9672_Test
        /// <summary>
        /// Runs four phases (destruction, DWG open/save, DXF in/out, insert), each starting from
        /// iCounter = 0 and ending with an exact count. In every phase only one database gets
        /// handlers; the others do the same work unsubscribed, so the asserted totals also require
        /// their activity to leave iCounter untouched.
        /// </summary>
        private void DatabaseToBeDestroyed_9672_Test()
        {
            iCounter = 0;
            using (Database dbMain = new Database(true, false))
            {
                // Handlers must be attached before the using block ends, because the destruction
                // event can only be observed while dbMain is being disposed.
                dbMain.DatabaseToBeDestroyed += WorkingDatabase_DatabaseToBeDestroyed;
                dbMain.ObjectOpenedForModify += WorkingDatabase_ObjectOpenedForModify;
                List<Database> dbs = new List<Database>();
                
                // These five databases never get handlers; passing them to destroyerOfDatabases
                // checks that destroying other databases does not affect the count for dbMain.
                for(int i=0;i<5;i++)
                    dbs.Add(new Database(true, false));

                destroyerOfDatabases(dbs);
            }
            // Checked after dbMain's using block, so its disposal has already happened: the phase
            // must leave exactly 1.
            Assert(1 == iCounter);

            iCounter = 0;
            {
                string file = GetFileForRead("1.dwg", "*.dwg");
                using (Database dbWork = CreateDatabase(false, true))
                {
                    // Subscribed before ReadDwgFile so the open event of this read can reach the
                    // handler.
                    dbWork.DwgFileOpened += WorkingDatabase_dwgFileOpened;
                    dbWork.BeginSave += WorkingDatabase_BeginSave;
                    dbWork.SaveComplete += WorkingDatabase_SaveComplete;
                    dbWork.ReadDwgFile(file, FileOpenMode.OpenTryForReadShare, false, "");

                    file = GetFileForRead("2.dwg", "*.dwg");
                    // dbWork2 is read and saved while dbWork is still open but has no handlers, so
                    // its save must not add to the total of 3.
                    using (Database dbWork2 = CreateDatabase(false, true))
                    {
                        dbWork2.ReadDwgFile(file, FileOpenMode.OpenTryForReadShare, false, "");
                        dbWork2.SaveAs("DatabaseToBeDestroyed_9672_Test2", DwgVersion.Newest);
                    }

                    dbWork.SaveAs("DatabaseToBeDestroyed_9672_Test1", DwgVersion.Newest);
                }
                // The 3 is checked after both databases are disposed and covers dbWork's one read
                // and one SaveAs.
                Assert(3 == iCounter);

                iCounter = 0;
                {
                    string file2 = GetFileForRead("1.dxf", "*.dxf");
                    using (Database dbWork = CreateDatabase(false, true))
                    {
                        dbWork.BeginDxfIn += WorkingDatabase_BeginDxfIn;
                        dbWork.DxfInComplete += WorkingDatabase_DxfInComplete;
                        dbWork.BeginDxfOut += WorkingDatabase_BeginDxfOut;
                        dbWork.DxfOutComplete += WorkingDatabase_DxfOutComplete;

                        // The log path is built by appending "log.txt" directly to the current
                        // directory string.
                        string curDir = Directory.GetCurrentDirectory();
                        dbWork.DxfIn(file2, curDir + "log.txt");

                        file2 = GetFileForRead("2.dxf", "*.dxf");
                        // As in the DWG phase, the second database does its own DxfIn and DxfOut
                        // unsubscribed while dbWork is open.
                        using (Database dbWork2 = CreateDatabase(false, true))
                        {
                            dbWork2.DxfIn(file2, curDir + "log.txt");
                            dbWork2.DxfOut("DatabaseToBeDestroyed_9672_Test2.dxf", 7, DwgVersion.Newest);
                        }
                        dbWork.DxfOut("DatabaseToBeDestroyed_9672_1.dxf", 7, DwgVersion.Newest);
                    }
                    // One DxfIn and one DxfOut on dbWork, with four handlers attached, must give a
                    // total of 4.
                    Assert(4 == iCounter);

                    iCounter = 0;
                    using (Database dbWork = new Database(true, false))
                    {
                        dbWork.BeginInsert += WorkingDatabase_BeginInsert;
                        dbWork.InsertEnded += WorkingDatabase_EndInsert;

                        // dbWork3 inserts the same source database as dbWork but has no handlers,
                        // so only dbWork's insert may count toward the 2.
                        using (Database dbWork3 = new Database(true, false))
                        {
                            string fileForInsert = GetFileForRead("1.dwg", "*.dwg");
                            using (Database dbWork2 = CreateDatabase(false, true))
                            {
                                dbWork2.ReadDwgFile(fileForInsert, FileOpenMode.OpenTryForReadShare, false, "");
                                dbWork.Insert("InsertBlock", dbWork2, true);
                                dbWork3.Insert("InsertBlock", dbWork2, true);
                            }
                        }
                    }
                    Assert(2 == iCounter);
                }
            }
        }
        #endregion
        #endregion

        #region Body
        #region AcisIn_9453_Test
        /// <summary>
        /// Imports every solid from a SAT file into the model space of pDb and returns how many
        /// objects were added. If the path has 10 or fewer characters nothing is opened and 0 is
        /// returned, which makes the callers' count asserts fail.
        /// </summary>
        private int AcisIn(Database pDb, string fileForAcisIn)
        {
            int objCount = 0;
            if (fileForAcisIn.Length > 10)
            {
                using (Transaction trans = pDb.TransactionManager.StartTransaction())
                {
                    using (BlockTable blkTab = (BlockTable)trans.GetObject(pDb.BlockTableId, OpenMode.ForRead, false))
                    {
                        // Model space is opened for write because each imported object is appended
                        // to it.
                        using (BlockTableRecord blkTabRec = (BlockTableRecord)trans.GetObject(blkTab[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            DBObjectCollection dbCol =  Body.AcisIn(fileForAcisIn);
                            // Requires at least two objects from every file, so a single-body SAT
                            // file would fail here before any count is returned.
                            Assert(1 < dbCol.Count);
                            foreach (DBObject dbObj in dbCol)
                            {
                                objCount++;
                                // Each object is cast to Entity before appending. The object is
                                // then registered with the transaction so the commit keeps it in
                                // the database.
                                blkTabRec.AppendEntity((Entity)dbObj);
                                trans.AddNewlyCreatedDBObject(dbObj, true);
                            }
                        }
                    }
                    trans.Commit();
                }
            }
            return objCount;
        }

        /// <summary>
        /// Imports three SAT files one after another into the same database. Entities accumulate in
        /// model space, but each assert checks only the count that call added: 2, then 3, then 2.
        /// </summary>
        private void AcisIn_9453_Test()
        {
            using (Database dbWork = CreateDatabase(true, true))
            {
                string file = GetFileForRead("BOOLEAN_52_0.sat", "*.sat");
                Assert(2 == AcisIn(dbWork, file));

                file = GetFileForRead("3objs.sat", "*.sat");
                Assert(3 == AcisIn(dbWork, file));
                
                file = GetFileForRead("2Objs.sat", "*.sat");
                Assert(2 == AcisIn(dbWork, file));

                SaveAs(dbWork, String.Format("AcisIn_9453_"));
            }
        }
        #endregion
        #endregion

        #region WBlokTest
        #region Wblock_9918_test
        /// <summary>
        /// Reads a target drawing and a source drawing, copies up to three source objects into the
        /// target with Wblock, then counts the target's model space.
        /// </summary>
        private void Wblock_9918_test()
        {
            string file = GetFileForRead("WblockTest.dwg", "*.dwg");
            using (Database dbWithWBlock = CreateDatabase(false, true))
            {
                dbWithWBlock.ReadDwgFile(file, FileShare.Read, false, "");

                string fileForWBlock = GetFileForRead("WblockSource.dwg", "*.dwg");
                using (Database from = CreateDatabase(false, true))
                {
                    from.ReadDwgFile(fileForWBlock, FileShare.Read, false, "");

                    ObjectIdCollection idsFrom = new ObjectIdCollection();
                    ObjectId nId;
                    // Objects are looked up by fixed handle. A handle that does not resolve is
                    // skipped silently, so the copied set can have fewer than three ids, and that
                    // shows up only in the final count.
                    if (from.TryGetObjectId(new Handle(439), out nId))
                        idsFrom.Add(nId);
                    if (from.TryGetObjectId(new Handle(427), out nId))
                        idsFrom.Add(nId);
                    if (from.TryGetObjectId(new Handle(465), out nId))
                        idsFrom.Add(nId);

                    // DuplicateRecordCloning.Ignore keeps existing records in the target when
                    // names collide, instead of replacing them.
                    from.Wblock(dbWithWBlock, idsFrom, Point3d.Origin, DuplicateRecordCloning.Ignore);

                    int iCount = 0;
                    using (Transaction trans = dbWithWBlock.TransactionManager.StartTransaction())
                    {
                        using (BlockTable blkTab = (BlockTable)trans.GetObject(dbWithWBlock.BlockTableId, OpenMode.ForRead, false))
                        {
                            using (BlockTableRecord blkTabRec = (BlockTableRecord)trans.GetObject(blkTab[BlockTableRecord.ModelSpace], OpenMode.ForRead, false))
                            {
                                // Counts every model-space entry of the target, whatever its
                                // origin, so the expected 6 includes anything the target file
                                // already held.
                                foreach (ObjectId objId in blkTabRec) 
                                    iCount++;
                            }
                        }
                        trans.Commit();
                    }

                    Assert(6 == iCount);
                }

                SaveAs(dbWithWBlock, String.Format("Wblock_9918_test_"));
            }
        }
        #endregion
        #endregion

        #region ObjectIdCollection_9936
        #region ObjectIdCollection_9936_Test
        /// <summary>
        /// Copies ids one by one into a new ObjectIdCollection, so the test can compare it with a
        /// collection built from an array.
        /// </summary>
        private ObjectIdCollection ToObjectIdCollection(IEnumerable<ObjectId> ids)
        {
            ObjectIdCollection ret = new ObjectIdCollection();
            foreach (var id in ids)
            {
                ret.Add(id);
            }
            return ret;
        }

        /// <summary>
        /// Overload for generic sequences. A List&lt;ObjectId&gt; argument binds here, while an
        /// ObjectIdCollection argument binds to the exact overload below.
        /// </summary>
        public void testids(IEnumerable<ObjectId> ids)
        {
            WriteLine("Start");
            foreach (var id in ids)
            {
                // Every enumerated id must be non-null. An enumeration that yields default ids
                // fails here, not later.
                Assert(!id.IsNull);
                WriteLine("-{0}-", id);
            }
            WriteLine("End\n");
        }

        public void testids(ObjectIdCollection ids)
        {
            WriteLine("Start");
            foreach (ObjectId id in ids)
            {
                Assert(!id.IsNull);
                WriteLine("-{0}-", id);
            }
            WriteLine("End\n");
        }

        /// <summary>
        /// Adds ten lines, reads their ids back, and enumerates the same ids through a List, a
        /// copied collection and an array-built collection.
        /// </summary>
        private void ObjectIdCollection_9936_Test()
        {
            using (Database db = CreateDatabase(true, true))
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, Teigha.DatabaseServices.OpenMode.ForRead, false))
                {
                    using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], Teigha.DatabaseServices.OpenMode.ForWrite, false))
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            // Each line is shifted 10 units along X; for example i = 3 runs from
                            // (30, 2, 0) to (40, 7, 0).
                            Line line = new Line(new Point3d(0.0 + 10 * i, 2.0, 0.0), new Point3d(10.0 + 10 * i, 7.0, 0.0));
                            btr.AppendEntity(line);
                            tr.AddNewlyCreatedDBObject(line, true);
                            // The wrapper is disposed right after registration, so the id list is
                            // gathered by reopening model space below and not from these objects.
                            line.Dispose();
                        }
                    }

                    List<ObjectId> variable = new List<ObjectId>();
                    using (BlockTableRecord btr2 = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], Teigha.DatabaseServices.OpenMode.ForRead, false))
                    {
                        foreach (ObjectId id in btr2)
                        {
                            variable.Add(id);
                        }
                    }
                    // Committed before enumeration, so the three testids calls work only with
                    // ObjectId values and do not depend on open objects.
                    tr.Commit();

                    testids(variable);
                    testids(ToObjectIdCollection(variable));
                    testids(new ObjectIdCollection(variable.ToArray()));
                }
            }
        }
        #endregion
        #endregion

        #region ImageActName_10122
        /// <summary>
        /// Checks how a RasterImageDef keeps its source (saved) path and its active (resolved) path
        /// in step. The local names cross over: strSourceFileName holds ActiveFileName, actFileName
        /// holds SourceFileName, and strActFileName is the expected source path.
        /// </summary>
        public void ImageActName_10122_Test()
        {
            string file = GetFileForRead("Drawing1.dwg", "*.dwg");

            using (Database dbMain = CreateDatabase(false, false))
            {
                dbMain.ReadDwgFile(file, FileOpenMode.OpenForReadAndAllShare, false, "");
                using (Transaction trans = dbMain.TransactionManager.StartTransaction())
                {
                    // Opened for write because the test assigns both file-name properties.
                    using (RasterImageDef rastImg = (RasterImageDef)trans.GetObject(dbMain.GetObjectId(false, new Handle(396), 0), Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        // IsLoaded is read and the value discarded, then Load is called before the
                        // names are compared.
                        _ = rastImg.IsLoaded;
                        rastImg.Load();

                        string strActFileName = @"C:\workTest\tmp\imagetest\testImage.jpg";
                        string strSourceFileName = rastImg.ActiveFileName;
                        string actFileName = rastImg.SourceFileName;


                        // The stored source path must equal the hard-coded path; the active path
                        // must be over 10 characters and differ from it.
                        Assert(strActFileName == actFileName, String.Format("testStr == strSourceFileName({0} == {1})", strActFileName, actFileName));
                        Assert(10 < strSourceFileName.Length, String.Format("strActFileName.Length > 10(strActFileName.Length = {0})", strSourceFileName.Length));
                        Assert(strActFileName != strSourceFileName, String.Format("testStr != strActFileName({0} != {1})", strActFileName, strSourceFileName));

                        string fileForTest = GetFileForRead("testImage2.jpg", "*.jpg");
                        // Setting only the active path to an existing file must leave the source
                        // path unchanged.
                        rastImg.ActiveFileName = fileForTest;
                        Assert(fileForTest == rastImg.ActiveFileName, String.Format("fileForTest == rastImg.ActiveFileName({0} == {1})", fileForTest, rastImg.ActiveFileName));
                        Assert(actFileName == rastImg.SourceFileName, String.Format("strSourceFileName == rastImg.SourceFileName({0} == {1})", actFileName, rastImg.SourceFileName));

                        // Setting the active path to the source path may throw. If it does, the
                        // message must be "eInvalidInput"; if it doesn't, nothing is checked.
                        try
                        {
                            rastImg.ActiveFileName = actFileName;
                        }
                        catch (System.Exception ex)
                        {
                            Assert("eInvalidInput" == ex.Message, String.Format("ex.Message == eInvalidInput({0})", ex.Message));
                        }

                        // Setting the source to a bare name and back to the original must restore
                        // both the source path and the original active path.
                        rastImg.SourceFileName = "testImage2.jpg";
                        rastImg.SourceFileName = actFileName;
                        Assert(actFileName == rastImg.SourceFileName, String.Format("strSourceFileName == rastImg.SourceFileName({0} == {1})", actFileName, rastImg.SourceFileName));
                        Assert(strSourceFileName == rastImg.ActiveFileName, String.Format("strActFileName == rastImg.ActiveFileName({0} == {1})", strSourceFileName, rastImg.ActiveFileName));

                        fileForTest = GetFileForRead("testImage.jpg", "*.jpg");
                        // Pointing the source at a file GetFileForRead returned must make the
                        // active path the same string.
                        rastImg.SourceFileName = fileForTest;
                        Assert(fileForTest == rastImg.SourceFileName, String.Format("fileForTest == rastImg.SourceFileName({0} == {1})", fileForTest, rastImg.SourceFileName));
                        Assert(fileForTest == rastImg.ActiveFileName, String.Format("fileForTest == rastImg.ActiveFileName({0} == {1})", fileForTest, rastImg.ActiveFileName));
                        string testStrF = @"C:\workTest\tmp\imagetest\testImage12.jpg";
                        // If assigning this path throws, the source must still hold the new value,
                        // the active path must be empty, and the message must be "eFileAccessErr".
                        try
                        {
                            rastImg.SourceFileName = testStrF;
                        }
                        catch (System.Exception ex)
                        {
                            Assert(testStrF == rastImg.SourceFileName, String.Format("testStrF == rastImg.SourceFileName({0} == {1})", testStrF, rastImg.SourceFileName));
                            Assert("" == rastImg.ActiveFileName, String.Format("rastImg.ActiveFileName({0})", rastImg.ActiveFileName));
                            Assert("eFileAccessErr" == ex.Message, String.Format("ex.Message == eFileAccessErr({0})", ex.Message));
                        }

                        //nonperist testing
                        using (Teigha.DatabaseServices.RasterImageDef rastImgNonP = new RasterImageDef())
                        {
                            try
                            {
                                rastImgNonP.SourceFileName = strActFileName;
                            }
                            catch (System.Exception ex)
                            {
                                Assert(strActFileName == rastImgNonP.SourceFileName, String.Format("testStr == rastImgNonP.SourceFileName({0} == {1})", strActFileName, rastImgNonP.SourceFileName));
                                Assert("" == rastImgNonP.ActiveFileName, String.Format("rastImgNonP.ActiveFileName({0})", rastImgNonP.ActiveFileName));
                                Assert("eFileAccessErr" == ex.Message, String.Format("ex.Message == eFileAccessErr({0})", ex.Message));
                            }

                            rastImgNonP.SourceFileName = fileForTest;
                            Assert(fileForTest == rastImgNonP.SourceFileName, String.Format("fileForTest == rastImgNonP.SourceFileName({0} == {1})", fileForTest, rastImgNonP.SourceFileName));
                            Assert(fileForTest == rastImgNonP.ActiveFileName, String.Format("fileForTest == rastImgNonP.ActiveFileName({0} == {1})", fileForTest, rastImgNonP.ActiveFileName));
                        }
                    }
                }
            }
        }
        #endregion

        #region DXFGroupCodeAfterENTITIES_10218_Test
        /// <summary>
        /// Builds 1099 variants of a DXF file, each with one extra group-code pair inserted right
        /// after the ENTITIES section header. It loads each variant and logs whether model space
        /// ends up with entities or the load throws; no asserts are made in the loop.
        /// </summary>
        public void DXFGroupCodeAfterENTITIES_10218_Test()
        {
            string fileForDxfIn = GetFileForRead("testFile.dxf", "*.dxf");

            using (Teigha.DatabaseServices.Database dbMain = CreateDatabase(false, true))
            {
                // The unmodified file is loaded first so that a failure in the base file shows up
                // before the variants are generated.
                dbMain.DxfIn(fileForDxfIn, TestAux.OutputDirectory + "log.txt");
            }

            string StrBegin = "";
            string StrEnd = "";
            using (FileStream fileS = new FileStream(fileForDxfIn, FileMode.Open))
            {
                // The file is decoded and later re-encoded with code page 1251, so bytes outside
                // ASCII keep their values when the variants are written.
                using (StreamReader sRead = new StreamReader(fileS, Encoding.GetEncoding(1251)))
                {
                    sRead.BaseStream.Seek(0, SeekOrigin.Begin);
                    string curStr = sRead.ReadToEnd();
                    string findedStr = "  0\r\nSECTION\r\n  2\r\nENTITIES";
                    if (curStr.Contains(findedStr))
                    {
                        // 27 is the length of findedStr (3+2+7+2+3+2+8 characters including the
                        // CR/LF pairs), so numIndex points just past "ENTITIES". If the header is
                        // absent, StrBegin and StrEnd stay empty and each variant holds only the
                        // inserted text.
                        int numIndex = curStr.IndexOf(findedStr) + 27;
                        StrBegin = curStr.Substring(0, numIndex);
                        StrEnd = curStr.Substring(numIndex);
                    }
                }
            }

            int count = 0;
            // 0x44C is 1100, so group codes 1 to 1099 are tried.
            for(int i=1; i<0x44C; i++)
            {
                count = 0;
                // Inserts a line holding the group code i and a line holding the value 192. For i
                // = 5 the text after ENTITIES becomes "\r\n 5\r\n   192" followed by the rest of
                // the file.
                string testStr = string.Format("\r\n {0}\r\n   192", i);
                string testFileName = string.Format(@"testFile{0}.dxf", i);
                string testFilePath = TestAux.OutputDirectory + testFileName;
                using (FileStream fileSw = new FileStream(testFilePath, FileMode.Create))
                {
                    using (StreamWriter sWrit = new StreamWriter(fileSw, Encoding.GetEncoding(1251)))
                    {
                        // Disposing the StreamWriter flushes and closes the file before DxfIn
                        // reads it below.
                        sWrit.Write(StrBegin + testStr + StrEnd);
                    }
                    // Created outside the try so the finally block can dispose it on success, on
                    // exception, and when continue is taken.
                    Database dbMain = CreateDatabase(false, true);
                    try
                    {
                        WriteLine("Start read {0}", testFileName);
                        string logFileName = string.Format(@"log{0}.txt", i);
                        dbMain.DxfIn(testFilePath, TestAux.OutputDirectory + logFileName);
                        using (Transaction trans = dbMain.TransactionManager.StartTransaction())
                        {
                            using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(dbMain.CurrentSpaceId, OpenMode.ForWrite))
                            {
                                // Counts entities in the current space; count is reset at the top
                                // of each iteration.
                                foreach (ObjectId id in btr)
                                {
                                    count++;
                                }
                            }
                            trans.Commit();
                        }
                        if (count > 0)
                        {
                            WriteLine("groupCode {0}", i);
                        }
                        else
                        {
                            WriteLine("clean ModelSpace groupCode {0}", i);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        WriteLine("x.Message = {0}", ex.Message);
                        // A failed load only logs the message and moves to the next group code;
                        // finally still disposes the database.
                        continue;
                    }
                    finally
                    {
                        dbMain.Dispose();
                    }
                }
            }
        }
        #endregion

        #region PolyFaceMesh_10248_Test
        /// <summary>
        /// Builds a four-vertex polyface mesh and checks that a face record returns the vertex
        /// indices in the order it was constructed with.
        /// </summary>
        private void PolyFaceMesh_10248_Test()
        {
            Database db = CreateDatabase(true, true);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                {
                    // vest0 is created and its Position read before it belongs to any mesh; it is
                    // appended second below.
                    PolyFaceMeshVertex vest0 = new PolyFaceMeshVertex(new Point3d(20.0, 0.0, 0.0));
                    var pos0 = vest0.Position;
                    WriteLine("PolyFaceMeshVertex.Position = {0}", vest0.Position.ToString());

                    using (PolyFaceMesh polyFaceMesh = new PolyFaceMesh())
                    {
                        // The mesh is added to the space and the transaction before any
                        // AppendVertex call, so the vertices are appended to a database-resident
                        // mesh.
                        btr.AppendEntity(polyFaceMesh);
                        tr.AddNewlyCreatedDBObject(polyFaceMesh, true);

                        // Append order sets the vertex sequence: (0,0,0), (20,0,0), (30,40,0),
                        // (10,40,0).
                        PolyFaceMeshVertex vest1 = new PolyFaceMeshVertex(new Point3d(0.0, 0.0, 0.0));
                        polyFaceMesh.AppendVertex(vest1);
                        polyFaceMesh.AppendVertex(vest0);

                        PolyFaceMeshVertex vest2 = new PolyFaceMeshVertex(new Point3d(30.0, 40.0, 0.0));
                        polyFaceMesh.AppendVertex(vest2);

                        PolyFaceMeshVertex vest3 = new PolyFaceMeshVertex(new Point3d(10.0, 40.0, 0.0));
                        polyFaceMesh.AppendVertex(vest3);

                        // The four indices are passed in descending order so the asserts can tell
                        // the slots apart: slot 0 must give 3 and slot 3 must give 0.
                        FaceRecord faceRecord = new FaceRecord(3, 2, 1, 0);
                        polyFaceMesh.AppendFaceRecord(faceRecord);

                        Assert(3 == faceRecord.GetVertexAt(0));
                        Assert(2 == faceRecord.GetVertexAt(1));
                        Assert(1 == faceRecord.GetVertexAt(2));
                        Assert(0 == faceRecord.GetVertexAt(3));
                    }
                }
                tr.Commit();
            }
        }
        #endregion

        #region TransactionResidentObjectsNotClosed_9671
        /// <summary>
        /// Adds one line in its own transaction, then checks that registering the same object
        /// again, with either add flag, fails only with "eNotNewlyCreated".
        /// </summary>
        private void AddLine(Database database, Point3d ptStart, Point3d ptEnd)
        {
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                Line line = new Line(ptStart, ptEnd);
                ((BlockTableRecord)trans.GetObject(database.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(line);
                trans.AddNewlyCreatedDBObject(line, true);

                // If the repeat call does not throw, no assert runs, so the test accepts either no
                // exception or exactly this message.
                try
                {
                    trans.AddNewlyCreatedDBObject(line, true);
                }
                catch (System.Exception exc)
                {
                    Assert(exc.Message == String.Format("eNotNewlyCreated"));
                }

                try
                {
                    trans.AddNewlyCreatedDBObject(line, false);
                }
                catch (System.Exception exc)
                {
                    Assert(exc.Message == String.Format("eNotNewlyCreated"));
                }

                // The current space is opened for write a second time in the same transaction
                // before commit, and the result is discarded.
                _ = (BlockTableRecord)trans.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                trans.Commit();
            }
        }

        /// <summary>
        /// Same duplicate-registration checks as AddLine, with one added step: the line is opened
        /// again by id before the repeat calls. Afterwards an Undo on the working database runs,
        /// and then another line is added to the same database.
        /// </summary>
        private void TransactionResidentObjectsNotClosed_9671()
        {
            Database database = CreateDatabase(true, true);
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                Line line = new Line(new Point3d(0, 0, 0), new Point3d(10, 10, 0));
                ObjectId id = ((BlockTableRecord)trans.GetObject(database.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(line);
                
                trans.AddNewlyCreatedDBObject(line, true);

                // Opening the new line by id within the same transaction puts it in the
                // transaction's open objects before the repeat registrations.
                _ = (Line)trans.GetObject(id, OpenMode.ForRead);

                try
                {
                    trans.AddNewlyCreatedDBObject(line, true);
                }
                catch (System.Exception exc)
                {
                    Assert(exc.Message == String.Format("eNotNewlyCreated"));
                }

                try
                {
                    trans.AddNewlyCreatedDBObject(line, false);
                }
                catch (System.Exception exc)
                {
                    Assert(exc.Message == String.Format("eNotNewlyCreated"));
                }

                _ = (BlockTableRecord)trans.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                trans.Commit();
            }

            // Undo is run on HostApplicationServices.WorkingDatabase, not on the local variable,
            // and AddLine then starts a fresh transaction on database.
            HostApplicationServices.WorkingDatabase.Undo();
            AddLine(database, new Point3d(10, 10, 20), new Point3d(20, 10, 20));

            
        }

        #endregion

        #region GripDataCollection_10341_Test
        /// <summary>
        /// Loads two modules by name, then reads grip data from a block reference found by handle.
        /// It checks how GripDataCollection grows, and how a GripData behaves after its collection
        /// is cleared.
        /// </summary>
        void GripDataCollection_10341_Test(string fileForRead)
        {
            SystemObjects.DynamicLinker.LoadApp("ExDynamicBlocks", false, false);
            SystemObjects.DynamicLinker.LoadApp("GripPoints", false, false);

            string fileForRd = GetFileForRead("BlockRef.dwg", "*.dwg");

            using (Teigha.DatabaseServices.Database dbWork = CreateDatabase(false, false))
            {
                using (Transaction trans = dbWork.TransactionManager.StartTransaction())
                {
                    dbWork.ReadDwgFile(fileForRd, System.IO.FileShare.ReadWrite, false, "");

                    ObjectId id = dbWork.GetObjectId(false, new Handle(449), 0);


                    using (BlockReference entBlockRef = (BlockReference)trans.GetObject(id, Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        GripDataCollection grips = new GripDataCollection();
                        // The arguments are view unit size 0.12059, grip size 5 and a view
                        // direction whose three components of magnitude 0.57735 give a length of
                        // about 1 (3 × 0.57735² ≈ 1.0000).
                        entBlockRef.GetGripPoints(grips, 0.12059, 5,
                            new Vector3d(-0.57735, -0.57735, 0.57735),
                            GetGripPointsFlags.GripPointsOnly);
                        Assert(1 == grips.Count);

                        // The same call on the same collection must raise the count from 1 to 2,
                        // so GetGripPoints appends to the collection rather than replacing its
                        // contents.
                        entBlockRef.GetGripPoints(grips, 0.12059, 5,
                            new Vector3d(-0.57735, -0.57735, 0.57735),
                            GetGripPointsFlags.GripPointsOnly);
                        Assert(2 == grips.Count);

                        bool readOnly = grips.IsReadOnly;

                        GripData grip = grips[0];

                        Assert(grips.Contains(grip));
                        grip.OnGripStatusChanged(id, GripData.Status.GripStart);

                        // The grip object was taken out before Clear, so the calls below check
                        // that a grip stays usable after its collection is emptied.
                        grips.Clear();

                        Point3d pnt = grip.GripPoint;

                        grip.OnGripStatusChanged(id, GripData.Status.GripStart);

                        ObjectIdCollection ids = new ObjectIdCollection();
                        // Called with the now-empty collection and an empty id set; the explicit
                        // cast succeeds on null, and the result must be null.
                        List<IMenuItem> items = (List<IMenuItem>)grip.OnRightClick(grips, ids);
                        Assert(items == null);
                    }

                    trans.Commit();
                }
             }
        }
        #endregion

        #region MlineStyleElement_LinetypeId_10406_Test
        /// <summary>
        /// Lists every multiline style in the drawing with each element's color, offset and
        /// linetype id; it only writes output and asserts nothing.
        /// </summary>
        void MlineStyleElement_LinetypeId_10406_Test(string fileForRead)
        {
            string fileForRd = GetFileForRead("ML_styles.dwg", "*.dwg");
            
            using (Teigha.DatabaseServices.Database dbWork = CreateDatabase(false, false))
            {
                using (Transaction trans = dbWork.TransactionManager.StartTransaction())
                {
                    dbWork.ReadDwgFile(fileForRd, System.IO.FileShare.ReadWrite, false, "");

                    using (DBDictionary mlineStyles = (DBDictionary)trans.GetObject(dbWork.MLStyleDictionaryId, Teigha.DatabaseServices.OpenMode.ForRead))
                    {
                        foreach (DBDictionaryEntry entry in mlineStyles)
                        {
                            // The "as" cast gives null for any dictionary entry that is not an
                            // MlineStyle.
                            using (MlineStyle mlineStyle = trans.GetObject(entry.Value, Teigha.DatabaseServices.OpenMode.ForRead) as MlineStyle)
                            {
                                WriteLine("Style name: " + mlineStyle.Name);
                                WriteLine("Elements:");
                                for (int i = 0; i < mlineStyle.Elements.Count; i++)
                                {
                                    WriteLine("Element " + i.ToString() + ":");
                                    MlineStyleElement elt = mlineStyle.Elements[i];
                                    // The null-conditional keeps an element without a color from
                                    // throwing; the line then prints an empty color.
                                    WriteLine("\t\tColor:" + elt.Color?.ToString());
                                    WriteLine("\t\tOffset:" + elt.Offset.ToString());
                                    WriteLine("\t\tLinetypeId:" + elt.LinetypeId.ToString());
                                }
                            }
                        }
                    }

                    trans.Commit();
                }
                
            }
            
        }
        #endregion

        #region Hatch_Area_10640_Test
        /// <summary>
        /// Checks the computed area of two hatches found by handle. A handle that does not resolve
        /// skips its check.
        /// </summary>
        void Hatch_Area_10640_Test()
        {
            string fileForRd = GetFileForRead("hatch.dwg", "*.dwg");

            {
                using (Database dbWork = CreateDatabase(false, true))
                {
                    dbWork.ReadDwgFile(fileForRd, FileShare.Read, false, "");
                    using (Transaction trans = dbWork.TransactionManager.StartTransaction())
                    {
                        ObjectId id;
                        if (dbWork.TryGetObjectId(new Handle(439), out id))
                        {
                            Hatch hatch = trans.GetObject(id, OpenMode.ForRead) as Hatch;
                            double hatchArea = hatch.Area;
                            // Open bounds with 0.0001 between them: an area of 53.53025 passes,
                            // 53.5303 fails.
                            Assert(53.5302 < hatchArea && hatchArea < 53.5303);
                        }
                        if (dbWork.TryGetObjectId(new Handle(445), out id))
                        {
                            Hatch hatch = trans.GetObject(id, OpenMode.ForRead) as Hatch;
                            double hatchArea = hatch.Area;
                            Assert(25.9325 < hatchArea && hatchArea < 25.9326);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
