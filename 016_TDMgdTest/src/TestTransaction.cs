/*
 * Exercises the Teigha .NET transaction API against new and file-backed databases. It covers
 * wrapper identity from repeated GetObject calls, how objects are counted across nested
 * transactions, error messages when no transaction is active, AutoDelete ownership flags around
 * AddNewlyCreatedDBObject, and opening objects that live in resolved external references. Most
 * tests follow one sequence: start a transaction, open the current space ForWrite, append an
 * entity, hand it to the transaction, then commit. Checks go through Assert and WriteToLog from
 * TestCore. GetObjectFromXrefId keeps its transaction open while calling checkAnotherDb, which
 * counts that transaction's opened objects.
 */
using System;
using System.IO;
using Teigha.Runtime;
using Exception = Teigha.Runtime.Exception;

namespace TD_MgdTest
{
  using Db = Teigha.DatabaseServices;
  using Ge = Teigha.Geometry;

  internal partial class Test : TestCore
  {
    // Test that we can retrieve the database-resident DBObject 
    // from disk based on the ObjectId.
    // Subsequent calls should return the same DBObject instance.
    //
    private void Transaction_Test_11()
    {
      // The database is disposed at the end of the test, after every transaction started inside it
      // has ended.
      using (var db = CreateDatabase(true, true))
      {
        // First we need to create a circle
        //
        Db.ObjectId circleId;
        using (var tr = db.TransactionManager.StartTransaction())
        {
          // ObjectId.GetObject also needs an active transaction; Transaction_Test_18 expects
          // eNoActiveTransactions when it is called with none.
          using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
          {
            var circle
              = new Db.Circle(
                  new Ge.Point3d(0, 0, 0),
                  new Ge.Vector3d(0, 0, 1),
                  5.0
                );
            // The entity must be appended before AddNewlyCreatedDBObject; Transaction_Test_22
            // expects eNotInDatabase when the order is reversed.
            ms.AppendEntity(circle);
            tr.AddNewlyCreatedDBObject(circle, true);
            // The id is kept because the circle wrapper goes out of scope, and later transactions
            // reopen the circle from this id alone.
            circleId = circle.ObjectId;
          }
          tr.Commit();
        }
        // Second: open for read twice
        //
        int hc;
        using (var tr = db.TransactionManager.StartTransaction())
        {   // tr.Dispose() closes all opened objects maintained by this transaction.
          // Within one transaction the same id yields the same wrapper instance. Reopening
          // ForWrite after ForRead upgrades that instance instead of creating another one, so o1
          // == o4.
          var o1 = tr.GetObject(circleId, Db.OpenMode.ForRead);
          var o2 = tr.GetObject(circleId, Db.OpenMode.ForRead);
          Assert(o1 == o2);
          var o3 = tr.GetObject(circleId, Db.OpenMode.ForWrite);
          var o4 = tr.GetObject(circleId, Db.OpenMode.ForWrite);
          Assert(o3 == o4);
          Assert(o1 == o4);

          // With no nested transaction started, the transaction returned by StartTransaction is
          // the manager's TopTransaction, so both hash codes and Equals must agree.
          hc = tr.GetHashCode();
          int TrMHC = db.TransactionManager.TopTransaction.GetHashCode();
          Assert(hc == TrMHC);
          Assert(tr.Equals(db.TransactionManager.TopTransaction));
        }
        // Third: OpenCloseTransaction
        //
        using (var tr = new Db.OpenCloseTransaction())
        {   // tr.Dispose() closes all opened objects maintained by this transaction.
          // An OpenCloseTransaction built directly, not through the manager, is expected to give
          // the same per-id instance identity as a regular transaction.
          var o1 = tr.GetObject(circleId, Db.OpenMode.ForRead);
          var o2 = tr.GetObject(circleId, Db.OpenMode.ForRead);
          Assert(o1 == o2);
          var o3 = tr.GetObject(circleId, Db.OpenMode.ForWrite);
          var o4 = tr.GetObject(circleId, Db.OpenMode.ForWrite);
          Assert(o3 == o4);
          Assert(o1 == o4);

          // Only checks that the hash code stays the same across two calls on the same
          // OpenCloseTransaction.
          int otrHC = tr.GetHashCode();
          WriteToLog(hc.ToString()); 
          Assert(otrHC == tr.GetHashCode());
        }
      }
    }

    // Test that we can open a database-resident file with no object
    // (read-only transaction, cal Dispose)
    // then set its attributes 
    // and Save As to the same file (not deleting it before saving).
    // 
    private void Transaction_Test_12()
    {
      // Setup input file
      var origDwgFile = GetFileForRead("LINEPATHARRAY.dwg", "*.dwg");
      // Open input file
      using (var db = CreateDatabase(false, true))
      {
        // Reads the drawing with read sharing and an empty password.
        db.ReadDwgFile(origDwgFile, FileShare.Read, false, "");

        Db.TransactionManager tm = db.TransactionManager;
        // Make changes
        using (var tr = tm.StartTransaction())
        {
          using (var bt = (Db.BlockTable)tm.GetObject(db.BlockTableId, Db.OpenMode.ForRead, false))
          {
            // The returned model space record goes straight into the using block, so its wrapper
            // is disposed before the commit without being assigned to a variable.
            using (tm.GetObject(bt[Db.BlockTableRecord.ModelSpace], Db.OpenMode.ForWrite, false) as Db.BlockTableRecord)
            { // closed via using statement
              Db.ObjectId ObjectId1, ObjectId2;
              // The && short-circuits, so the second handle is looked up only if the first
              // resolves. If either handle is missing, the test fails through the else branch
              // instead of throwing.
              if (db.TryGetObjectId(new Db.Handle(0x20D), out ObjectId1) && db.TryGetObjectId(new Db.Handle(0x20E), out ObjectId2))
              {
                // The DBObject returned by the manager is changed in place. The change only
                // persists because the commit below follows.
                tm.GetObject(ObjectId1, Db.OpenMode.ForWrite).Annotative = Db.AnnotativeStates.False;
                tm.GetObject(ObjectId2, Db.OpenMode.ForWrite).Annotative = Db.AnnotativeStates.False;
              }
              else
              {
                Assert(false, "Could not find expected objectId in the test file.");
              }
            }
          }
          tr.Commit();
        }

        // Saves after the commit so the Annotative changes are written in the current DWG format.
        // The output file is then deleted so no file is left behind.
        db.SaveAs(TestAux.OutputDirectory + "Transaction_Test_12.dwg", Db.DwgVersion.Current);
        File.Delete(TestAux.OutputDirectory + "Transaction_Test_12.dwg");
      }
    }

    // Test basic transaction operation:
    // - AddNewlyCreatedDBObject()
    // - GetAllObjects()
    private void Transaction_Test_13()
    {
      using (var db = CreateDatabase(true, true))
      {
        Db.ObjectId id;
        using (var tr = db.TransactionManager.StartTransaction())
        { // Add object for AddNewlyCreatedDBObject() 
          // This first model-space open happens while tr is the top transaction, so tr records the
          // record; tr also records the first circle.
          using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
          {
            Db.Circle circle
              = new Db.Circle(
                  new Ge.Point3d(0, 0, 0),
                  new Ge.Vector3d(0, 0, 1),
                  5.0
                );
            ms.AppendEntity(circle);
            tr.AddNewlyCreatedDBObject(circle, true);
            id = circle.ObjectId;
          }

          // Check GetAllObjects() on the nested transaction
          using (var tr2 = db.TransactionManager.StartTransaction())
          { // Add another object to check GetAllObjects() in the nesting transaction
            using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
            {
              Db.Circle circle
                = new Db.Circle(
                    new Ge.Point3d(1, 1, 0),
                    new Ge.Vector3d(0, 0, 1),
                    10.0
                  );
              ms.AppendEntity(circle);
              // Calling through the manager adds the circle to the current top transaction, which
              // is tr2 here.
              db.TransactionManager.AddNewlyCreatedDBObject(circle, true);
            }
            // tr2 is expected to hold only the second circle, since the model space record was
            // first opened by tr. The manager's total of 3 spans both levels: the model space
            // record plus both circles.
            Assert(tr2.GetAllObjects().Count == 1);
            Db.DBObjectCollection objs = db.TransactionManager.GetAllObjects();
            Assert(objs.Count == 3);
            tr2.Commit();
          }
          tr.Commit();
        }
        // Check GetAllObjects() after the transaction is committed/ended.
        using (var tr = db.TransactionManager.StartTransaction())
        {
          // The circle is opened in tr first, then again in the nested tr2. The manager still
          // counts it once, so the total is 1.
          Db.Circle circle = (Db.Circle)tr.GetObject(id, Db.OpenMode.ForWrite);
          using (var tr2 = db.TransactionManager.StartTransaction())
          {
            circle = (Db.Circle)tr2.GetObject(id, Db.OpenMode.ForWrite);
            Db.DBObjectCollection objs = db.TransactionManager.GetAllObjects();
            Assert(objs.Count == 1);
            // Note: tr2.Dispose() does automatic abort which does make the database non-dirty.
          }
        }
        // Test NOtActiveInDatabase error
        bool b = false;
        try
        {
          // No transaction is active any more, so the manager's GetObject must throw a Teigha
          // Exception. The flag b is needed because the Assert in the catch would never run if
          // nothing were thrown.
          Db.Circle circle = (Db.Circle)db.TransactionManager.GetObject(id, Db.OpenMode.ForWrite);
        }
        catch (Exception ex)
        {
          Assert(ex.Message == "eNoActiveTransactions");
          b = true;
        }
        Assert(b);

        using (var tr = db.TransactionManager.StartTransaction())
        {
          // The manager's GetObject goes to the top transaction tr. The same single object is
          // therefore reported by tr and by the manager.
          Db.Circle circle = (Db.Circle)db.TransactionManager.GetObject(id, Db.OpenMode.ForWrite);
          Db.DBObjectCollection objs = tr.GetAllObjects();
          Assert(objs.Count == 1);
          objs = db.TransactionManager.GetAllObjects();
          Assert(objs.Count == 1);
        }

        // Test NotImplementedYet
        b = false;
        try
        {
          // Expected to throw eNotImplementedYet. The flag pattern again catches the case where no
          // exception is thrown.
          db.TransactionManager.QueueForGraphicsFlush();
        }
        catch (Exception e)
        {
          Assert(e.Message == "eNotImplementedYet");
          b = true;
        }
        Assert(b);
      }
    }

    // Test basic nested transaction operation: GetAllObjects() on nesting transaction
    private void Transaction_Test_16()
    {
      using (var db = CreateDatabase(true, true))
      {
        using (var tr = db.TransactionManager.StartTransaction())
        {
          using (var tr2 = db.TransactionManager.StartTransaction())
          {
            // The model space is opened while tr2 is on top, so it belongs to tr2 only: tr2 counts
            // 1 and the outer tr counts 0.
            using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
            {
              Db.DBObjectCollection objs = tr2.GetAllObjects();
              Assert(objs.Count == 1);
              objs = tr.GetAllObjects();
              Assert(objs.Count == 0);
            }
            // Committing tr2 does not pass its object up to the outer transaction, so tr still
            // reports 0 afterwards.
            tr2.Commit();
          }
          Db.DBObjectCollection objs2 = tr.GetAllObjects();
          Assert(objs2.Count == 0);
        }
      }
    }

    // /////////////////////////////
    // NotActiveInDatabase 
    // /////////////////////////////
    //
    private void Transaction_Test_18()
    {
      using (var db = CreateDatabase(true, true))
      {
        bool b = false;
        try
        {
          // The empty using body is never reached: opening ForWrite with no transaction must throw
          // eNoActiveTransactions.
          using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
          {
          }
        }
        catch (Exception ex)
        {
          Assert(ex.Message == "eNoActiveTransactions");
          b = true;
        }
        Assert(b);
      }
    }

    private void Transaction_Test_19()
    {
      using (var db = CreateDatabase(true, true))
      {
        // First we need to create a circle
        //
        Db.Circle circle;
        Db.ObjectId id;
        using (var tr = db.TransactionManager.StartTransaction())
        {
          using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
          {
            circle = new Db.Circle(new Ge.Point3d(), new Ge.Vector3d(0, 0, 1), 5.0);
            ms.AppendEntity(circle);
            tr.AddNewlyCreatedDBObject(circle, true);
            id = circle.ObjectId;
          }
          tr.Commit();
        }
        // Open works outside any transaction once the circle has been committed. The radius read
        // back, 5.0, confirms that the committed state was stored.
        var circle2 = (Db.Circle)id.Open(Db.OpenMode.ForRead);
        Assert(circle2.Radius == 5.0);
      }
    }

    // Check that opening an object through the outer transaction while a nested
    // transaction is active throws InvalidOperationException.
    private void Transaction_Test_20()
    {
      using (var db = CreateDatabase(true, true))
      {
        using (var tr = db.TransactionManager.StartTransaction())
        {
          using (var tr2 = db.TransactionManager.StartTransaction())
          {
            bool b = false;
            try
            {
              // Only the top transaction may open objects. Using the outer tr while tr2 is active
              // is expected to raise System.InvalidOperationException, not the Teigha Exception
              // aliased at the top of the file.
              _ = (Db.BlockTableRecord)tr.GetObject(db.CurrentSpaceId, Db.OpenMode.ForRead);
            }
            catch (InvalidOperationException)
            {
              b = true;
            }
            Assert(b);
          }
        }
      }
    }

    // Check that adding a newly created object to a transaction before
    // the object is add to the database would cause an exception
    private void Transaction_Test_22()
    {
      using (var db = CreateDatabase(true, true))
      {
        using (var tr = db.TransactionManager.StartTransaction())
        {
          using (var blk = (Db.BlockTableRecord)tr.GetObject(db.CurrentSpaceId, Db.OpenMode.ForWrite))
          {
            var circle = new Db.Circle();
            circle.Radius = 5.0;
            try
            {
              // The circle has no database yet, so this call is expected to fail with
              // eNotInDatabase before the same call is retried after AppendEntity.
              tr.AddNewlyCreatedDBObject(circle, true);
            }
            catch (Exception ex)
            {
              Assert(ex.Message == "eNotInDatabase");
            }

            blk.AppendEntity(circle);
            // After AppendEntity the circle is database-resident, so the same call now succeeds.
            tr.AddNewlyCreatedDBObject(circle, true);
          }
          tr.Commit();
        }
      }
    }

    // Performance test: add many circles within a single transaction
    private void Transaction_Test_14()
    {
      // The stopwatch also covers database creation and disposal, not only the loop.
      var m_sw = new System.Diagnostics.Stopwatch();
      m_sw.Start();
      const int ITER = 10000;
      using (var db = CreateDatabase(true, true))
      {
        using (var tr = db.TransactionManager.StartTransaction())
        {
          using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
          {
            for (int i = 0; i < ITER; i++)
            {
              var circle = new Db.Circle();
              ms.AppendEntity(circle);
              tr.AddNewlyCreatedDBObject(circle, true);
              // Defaults are applied after the circle is already in the database, so they are
              // taken from db.
              circle.SetDatabaseDefaults(db);
            }
          }
          tr.Commit();
        }
      }
      m_sw.Stop();
      TimeSpan elapsed = m_sw.Elapsed;
      WriteToLog("adding " + ITER.ToString() + " is done in " + elapsed.TotalMilliseconds.ToString() + " milliseconds");
      // The 1000 ms budget for 10000 circles allows about 0.1 ms per circle, including the single
      // commit.
      Assert(elapsed.TotalMilliseconds < 1000, "performance test 1 takes too long");
    }

    //
    // Same as <see cref="Transaction_Test_14()"/> but with transaction created and committed in the loop
    private void Transaction_Test_15()
    {
      var m_sw = new System.Diagnostics.Stopwatch();
      m_sw.Start();
      const int ITER = 10000;
      using (var db = CreateDatabase(true, true))
      {
        for (int i = 0; i < ITER; i++)
        {
          // Each iteration starts a transaction, reopens the model space and commits. The looser
          // 1500 ms budget, about 0.15 ms per circle, absorbs that per-transaction overhead.
          using (var tr = db.TransactionManager.StartTransaction())
          {
            using (var ms = (Db.BlockTableRecord)db.CurrentSpaceId.GetObject(Db.OpenMode.ForWrite))
            {
              var circle = new Db.Circle();
              ms.AppendEntity(circle);
              tr.AddNewlyCreatedDBObject(circle, true);
              circle.SetDatabaseDefaults(db);
            }
            tr.Commit();
          }
        }
      }
      m_sw.Stop();
      TimeSpan elapsed = m_sw.Elapsed;
      WriteToLog("adding " + ITER.ToString() + " is done in " + elapsed.TotalMilliseconds.ToString() + " milliseconds");
      Assert(elapsed.TotalMilliseconds < 1500, "performance test 2 takes too long");
    }

    /// <summary>
    /// Test autodelete behavior of AddNewlyCreatedDBObject()
    /// Related OP: #142983
    /// </summary>
    private void Transaction_Test_23()
    {

      using (var db = CreateDatabase(true, false))
      {
        using (var tr = db.TransactionManager.StartTransaction())
        {
          var obj1 = new Db.DBPoint();
          obj1.SetDatabaseDefaults(db);
          ((Db.BlockTableRecord)tr.GetObject(db.CurrentSpaceId, Db.OpenMode.ForWrite)).AppendEntity(obj1);
          // An appended entity not yet handed to a transaction reports AutoDelete true.
          // AddNewlyCreatedDBObject with true flips it to false, as the transaction has taken it
          // over.
          Assert(obj1.AutoDelete);
          tr.AddNewlyCreatedDBObject(obj1, true);
          Assert(!obj1.AutoDelete);
          tr.Commit();
        }
        // Repeats the same check under an open-close transaction started through the manager; the
        // flags are expected to match.
        using (var tr = db.TransactionManager.StartOpenCloseTransaction())
        {
          var obj1 = new Db.DBPoint();
          obj1.SetDatabaseDefaults(db);
          ((Db.BlockTableRecord)tr.GetObject(db.CurrentSpaceId, Db.OpenMode.ForWrite)).AppendEntity(obj1);
          Assert(obj1.AutoDelete);
          tr.AddNewlyCreatedDBObject(obj1, true);
          Assert(!obj1.AutoDelete);
          tr.Commit();
        }

        using (var tr = db.TransactionManager.StartTransaction())
        {
          using (var circle = new Db.Circle(Ge.Point3d.Origin, Ge.Vector3d.ZAxis, 2.0))
          {
            // The circle is checked at each stage. A freshly constructed wrapper reports
            // AutoDelete true, while the wrapper from GetObject is expected to report false.
            Assert(circle.AutoDelete, "Newly created circle has AutoDelete==false!");
            using (var ms = tr.GetObject(db.CurrentSpaceId, Db.OpenMode.ForWrite))
            {
              Assert(!ms.AutoDelete, "Wrapper returned from GetObject() has AutoDelete==true!");
              var blkRec = (Db.BlockTableRecord)ms;
              circle.SetDatabaseDefaults(db);
              blkRec.AppendEntity(circle);
              // Appending alone does not change ownership. Only AddNewlyCreatedDBObject clears the
              // flag.
              Assert(circle.AutoDelete, "Newly appended circle has AutoDelete==false!");
              tr.AddNewlyCreatedDBObject(circle, true);
              Assert(!circle.AutoDelete, "After adding newly created circle to transaction, AutoDelete==true (should be false)!");
              using (var pnt = new Db.DBPoint())
              {
                Assert(pnt.AutoDelete, "Newly created point has AutoDelete==false!");
                pnt.SetDatabaseDefaults(db);
                // HandOverTo puts pnt in the circle's place in the database, yet pnt keeps
                // AutoDelete true until it is itself added to the transaction.
                circle.HandOverTo(pnt, false, false);
                Assert(pnt.AutoDelete, "After HandOverTo(), newly created point has AutoDelete==false!");
                // Passing false takes the circle back out of the transaction, so its AutoDelete
                // returns to true. The point is then added in its place.
                tr.AddNewlyCreatedDBObject(circle, false);
                Assert(circle.AutoDelete, "After removing newly created circle from transaction, AutoDelete==false (should be true)!");
                tr.AddNewlyCreatedDBObject(pnt, true);
                Assert(!pnt.AutoDelete, "After adding newly created point to transaction, AutoDelete==true (should be false)!");
              }
            }
          }
          tr.Commit();
        }

        using (var tr = db.TransactionManager.StartOpenCloseTransaction())
        {
          // Same hand-over sequence under an open-close transaction, with identical expected flags
          // at every step.
          using (var circle = new Db.Circle(Ge.Point3d.Origin, Ge.Vector3d.ZAxis, 2.0))
          {
            Assert(circle.AutoDelete, "Newly created circle has AutoDelete==false!");
            using (var ms = tr.GetObject(db.CurrentSpaceId, Db.OpenMode.ForWrite))
            {
              Assert(!ms.AutoDelete, "Wrapper returned from GetObject() has AutoDelete==true!");
              var blkRec = (Db.BlockTableRecord)ms;
              circle.SetDatabaseDefaults(db);
              blkRec.AppendEntity(circle);
              Assert(circle.AutoDelete, "Newly appended circle has AutoDelete==false!");
              tr.AddNewlyCreatedDBObject(circle, true);
              Assert(!circle.AutoDelete, "After adding newly created circle to transaction, AutoDelete==true (should be false)!");
              using (var pnt = new Db.DBPoint())
              {
                Assert(pnt.AutoDelete, "Newly created point has AutoDelete==false!");
                pnt.SetDatabaseDefaults(db);
                circle.HandOverTo(pnt, false, false);
                Assert(pnt.AutoDelete, "After HandOverTo(), newly created point has AutoDelete==false!");
                tr.AddNewlyCreatedDBObject(circle, false);
                Assert(circle.AutoDelete, "After removing newly created circle from transaction, AutoDelete==false (should be true)!");
                tr.AddNewlyCreatedDBObject(pnt, true);
                Assert(!pnt.AutoDelete, "After adding newly created point to transaction, AutoDelete==true (should be false)!");
              }
            }
          }
          tr.Commit();
        }
      }

    }

    public void GetObjectFromXrefId()
    {
      string dwgfile = GetFileForRead("with_xref.dwg");
      using (var db = new Db.Database(false, true))
      {
        // Opens the drawing read-only with read sharing and no password.
        db.ReadDwgFile(dwgfile, Db.FileOpenMode.OpenForReadAndReadShare, false, null);
        Db.TransactionManager tm = db.TransactionManager;

        using (Db.Transaction tr = tm.StartTransaction())
        {
          // Only the first entity of the current space is read. It is cast to BlockReference, so
          // the cast throws if that entity is anything else.
          using (Db.BlockTableRecordEnumerator it = ((Db.BlockTableRecord)tr.GetObject(db.CurrentSpaceId, Db.OpenMode.ForRead)).GetEnumerator())
          {
            it.MoveNext();
            // BlockTableRecord on the reference is an ObjectId; its GetObject opens the definition
            // through the active top transaction tr.
            Db.BlockTableRecord xrefDef = 
              (Db.BlockTableRecord)((Db.BlockReference)tr.GetObject(it.Current, Db.OpenMode.ForRead))
                .BlockTableRecord.GetObject(Db.OpenMode.ForRead);
            if (xrefDef.IsFromExternalReference)
            {
              var objIds = new Db.ObjectIdCollection();
              objIds.Add(xrefDef.ObjectId);
              // Reloading resolves the external reference so its definition has entities to
              // enumerate; IsResolved confirms it.
              db.ReloadXrefs(objIds);
              Assert(xrefDef.IsResolved);

              using (Db.BlockTableRecordEnumerator it2 = xrefDef.GetEnumerator())
              {
                it2.MoveNext();
                Db.ObjectId xrefObjId = it2.Current;
                Assert(!xrefObjId.IsNull);
                bool b = false;
                try
                {
                  // Calling GetObject on the ObjectId itself is expected to throw for this xref
                  // object. Opening the same id through tr or the manager just below is expected
                  // to succeed.
                  xrefObjId.GetObject(Db.OpenMode.ForRead);
                }
                catch (Exception )
                {
                  b = true;
                }
                Assert(b, "xrefObjId.GetObject() should throw an exception!");

                tr.GetObject(xrefObjId, Db.OpenMode.ForRead);
                tm.GetObject(xrefObjId, Db.OpenMode.ForRead);

                // Called while tr is still open, so checkAnotherDb can count the objects tr has
                // opened.
                checkAnotherDb(db);
              }
            }
          }
          tr.Commit();
        }
      }
    }

    /// <summary>
    /// Opens a second drawing with its own transaction and resolves its external reference, as the
    /// caller does. It then opens an object of that reference through the first database's
    /// transaction manager.
    /// </summary>
    private void checkAnotherDb(Db.Database existingOldDb)
    {
      string dwgfile = GetFileForRead("with_xref_2.dwg");
      using (var db2 = new Db.Database(false, true))
      {
        db2.ReadDwgFile(dwgfile, Db.FileOpenMode.OpenForReadAndReadShare, false, null);
        // tm belongs to the caller's database, not db2, so TopTransaction below is the caller's
        // still-open tr.
        Db.TransactionManager tm = existingOldDb.TransactionManager;

        using (Db.Transaction tr = db2.TransactionManager.StartTransaction())
        {
          using (Db.BlockTableRecordEnumerator it = ((Db.BlockTableRecord)tr.GetObject(db2.CurrentSpaceId, Db.OpenMode.ForRead)).GetEnumerator())
          {
            it.MoveNext();
            Db.BlockTableRecord xrefDef =
              (Db.BlockTableRecord)((Db.BlockReference)tr.GetObject(it.Current, Db.OpenMode.ForRead))
                .BlockTableRecord.GetObject(Db.OpenMode.ForRead);
            if (xrefDef.IsFromExternalReference)
            {
              var objIds = new Db.ObjectIdCollection();
              objIds.Add(xrefDef.ObjectId);
              db2.ReloadXrefs(objIds);
              Assert(xrefDef.IsResolved);
                
              using (Db.BlockTableRecordEnumerator it2 = xrefDef.GetEnumerator())
              {
                it2.MoveNext();
                Db.ObjectId xrefObjId = it2.Current;
                // The caller's tr holds 4 objects: the current space, the block reference, the
                // xref definition and the xref entity. The second open of that entity through tm
                // is not counted again.
                int i = tm.TopTransaction.NumberOfOpenedObjects;
                Assert(i == 4);
                // Opening db2's xref entity through the first database's manager adds it to that
                // manager's transaction, raising the count from 4 to 5.
                tm.GetObject(xrefObjId, Db.OpenMode.ForRead);
                i = tm.TopTransaction.NumberOfOpenedObjects;
                Assert(i == 5);
              }
            }
          }
          tr.Commit();
        }
      }
    }

  };
}
