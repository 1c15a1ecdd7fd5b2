/*
 * Tests the Teigha .NET database API through helpers inherited from TestCore that create, read and
 * save databases and check results. Transaction_Test_23 follows the AutoDelete flag of new objects
 * as they are appended, added to a Transaction or OpenCloseTransaction, or handed over to a
 * replacement object. GetObjectFromXrefId opens an entity inside a reloaded external reference and
 * then calls checkAnotherDb, which uses the first database's still-open top transaction to open an
 * object from a second database. BackGroundTest stores image, solid and ground-plane backgrounds
 * and links them to views before saving. The layMgr_ handlers each write one fixed line.
 */
using System;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.Colors;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    /// <summary>
    /// Runs the same AutoDelete checks twice, once under a Transaction and once under an
    /// OpenCloseTransaction: first for a single point, then for a circle that is handed over to a
    /// point. The flag is asserted true while only the .NET wrapper owns an object, and false once
    /// a transaction has taken it over.
    /// </summary>
    void Transaction_Test_23()
    {
      using (Database db = CreateDatabase(true, false))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          DBPoint point = new DBPoint();
          point.SetDatabaseDefaults(db);
          BlockTableRecord btr = tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
          // AppendEntity alone leaves AutoDelete true. Only AddNewlyCreatedDBObject with true
          // clears it, which is why the two asserts sit on either side of that call.
          btr.AppendEntity(point);
          bool bAutoDelete = point.AutoDelete;
          Assert(bAutoDelete);
          tr.AddNewlyCreatedDBObject(point, true);
          bAutoDelete = point.AutoDelete;
          Assert(!bAutoDelete);
          tr.Commit();
        }
        // The same point sequence, asserting that an OpenCloseTransaction changes AutoDelete
        // exactly as a regular Transaction does.
        using (OpenCloseTransaction oct = db.TransactionManager.StartOpenCloseTransaction())
        {
          DBPoint point = new DBPoint();
          point.SetDatabaseDefaults(db);
          BlockTableRecord btr = oct.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
          btr.AppendEntity(point);
          bool bAutoDelete = point.AutoDelete;
          Assert(bAutoDelete);
          oct.AddNewlyCreatedDBObject(point, true);
          bAutoDelete = point.AutoDelete;
          Assert(!bAutoDelete);
          oct.Commit();
        }
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          // The asserts track AutoDelete, which decides whether disposing a wrapper at the end of
          // its using block also frees the native object behind it.
          using (Circle circle = new Circle(Point3d.Origin, Vector3d.ZAxis, 2))
          {
            Assert(circle.AutoDelete, "Newly created circle has AutoDelete==false!");
            // The wrapper from GetObject belongs to the transaction, so its AutoDelete is asserted
            // false even though it is disposed by this using block.
            using (DBObject obj = tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))  //ms
            {
              Assert(!obj.AutoDelete, "Wrapper returned from GetObject() has AutoDelete==true!");
              BlockTableRecord cs = (BlockTableRecord)obj;  //ms - use reuse one object
              circle.SetDatabaseDefaults(db);
              cs.AppendEntity(circle);
              Assert(circle.AutoDelete, "Newly appended circle has AutoDelete==false!");
              tr.AddNewlyCreatedDBObject(circle, true);
              Assert(!circle.AutoDelete, "After adding newly created circle to transaction, AutoDelete==true (should be false)!");

              using (DBPoint p = new DBPoint())
              {
                Assert(p.AutoDelete, "Newly created point has AutoDelete==false!");
                p.SetDatabaseDefaults(db);

                // From here p stands in the database in the circle's place, but p stays AutoDelete
                // until a transaction adopts it.
                circle.HandOverTo(p, false, false);  //from now, "p" owns "circle"!
                Assert(p.AutoDelete, "After HandOverTo(), newly created point has AutoDelete==false!");

                // Passing false takes the circle back out of the transaction, so its AutoDelete
                // returns to true and its own wrapper owns it again.
                tr.AddNewlyCreatedDBObject(circle, false);
                Assert(circle.AutoDelete, "After removing newly created circle from transaction, AutoDelete==false (should be true)!");

                // The transaction now adopts p in the circle's place, which clears p's AutoDelete
                // so disposing p leaves it to the database.
                tr.AddNewlyCreatedDBObject(p, true);  //"circle" is alredy owned by "p"!
                Assert(!p.AutoDelete, "After adding newly created point to transaction, AutoDelete==true (should be false)!");
              }// p.Dispose();  "p" don't owns "circle"
            }//obj.Dispose
          }// circle.Dispose()

          tr.Commit();
        }
        // Repeats the circle-to-point handover with an OpenCloseTransaction and expects the same
        // AutoDelete value at every step.
        using (OpenCloseTransaction tr = db.TransactionManager.StartOpenCloseTransaction())
        {
          using (Circle circle = new Circle(Point3d.Origin, Vector3d.ZAxis, 2))
          {
            Assert(circle.AutoDelete, "Newly created circle has AutoDelete==false!");
            using (DBObject obj = tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))  //ms
            {
              Assert(!obj.AutoDelete, "Wrapper returned from GetObject() has AutoDelete==true!");
              BlockTableRecord cs = (BlockTableRecord)obj;  //ms - use reuse one object
              circle.SetDatabaseDefaults(db);
              cs.AppendEntity(circle);
              Assert(circle.AutoDelete, "Newly appended circle has AutoDelete==false!");
              tr.AddNewlyCreatedDBObject(circle, true);
              Assert(!circle.AutoDelete, "After adding newly created circle to transaction, AutoDelete==true (should be false)!");

              using (DBPoint p = new DBPoint())
              {
                Assert(p.AutoDelete, "Newly created point has AutoDelete==false!");
                p.SetDatabaseDefaults(db);

                circle.HandOverTo(p, false, false);  //from now, "p" owns "circle"!
                Assert(p.AutoDelete, "After HandOverTo(), newly created point has AutoDelete==false!");

                tr.AddNewlyCreatedDBObject(circle, false);
                Assert(circle.AutoDelete, "After removing newly created circle from transaction, AutoDelete==false (should be true)!");

                tr.AddNewlyCreatedDBObject(p, true);  //"circle" is alredy owned by "p"!
                Assert(!p.AutoDelete, "After adding newly created point to transaction, AutoDelete==true (should be false)!");
              }// p.Dispose();  "p" don't owns "circle"
            }//obj.Dispose
          }// circle.Dispose()
          tr.Commit();
        }
      }
    }
    
    /// <summary>
    /// Reads with_xref.dwg, treats the first entity of the current space as a reference to an xref
    /// block, reloads that xref, and opens the first entity inside it by id. The test expects
    /// ObjectId.GetObject to throw for that id, while opening it through the transaction and
    /// through the TransactionManager must succeed. checkAnotherDb is called while pDwgTransaction
    /// is still open, because it counts that transaction's opened objects.
    /// </summary>
    public void GetObjectFromXrefId()
    {
      String file = GetFileForRead(@"with_xref.dwg");
      // Arguments false and true give an empty database with no document, which ReadDwgFile then
      // fills from the file.
      using (Database db = new Database(false, true))
      {
        db.ReadDwgFile(file, FileOpenMode.OpenForReadAndReadShare, false, null);
        using (Transaction pDwgTransaction = db.TransactionManager.StartTransaction())
        {
          using (BlockTableRecordEnumerator ms = ((BlockTableRecord)pDwgTransaction.GetObject(db.CurrentSpaceId, OpenMode.ForRead)).GetEnumerator())
          {
            // The result of MoveNext is not checked, so the drawing needs at least one entity, and
            // the first one must be a BlockReference or the cast below throws.
            ms.MoveNext();
            BlockTableRecord pWindXref = (BlockTableRecord)((BlockReference)pDwgTransaction.GetObject(ms.Current, OpenMode.ForRead)).BlockTableRecord.GetObject(OpenMode.ForRead);
            if (pWindXref.IsFromExternalReference)
            {
              ObjectIdCollection reloadingXrefs = new ObjectIdCollection();
              reloadingXrefs.Add(pWindXref.ObjectId);
              // Reloading resolves the xref block record so that it holds the referenced drawing's
              // entities, which the enumerator below walks.
              db.ReloadXrefs(reloadingXrefs);
              Assert(pWindXref.IsResolved);
              using (BlockTableRecordEnumerator xrefSsSnapshootementIter = pWindXref.GetEnumerator())
              {
                xrefSsSnapshootementIter.MoveNext();
                ObjectId xrefObjId = xrefSsSnapshootementIter.Current;
                Assert(!xrefObjId.IsNull);
                bool bCheck = false;
                // bCheck is set only if GetObject throws a Teigha.Runtime.Exception. Any other
                // exception type escapes the test instead.
                try
                {
                  Entity pEnt1 = (Entity)xrefObjId.GetObject(OpenMode.ForRead);
                }
                catch (Teigha.Runtime.Exception ex){  
                  bCheck = true;
                }
                Assert(bCheck, "xrefObjId.GetObject() should throw an exception!");
                // Both opens of the same id go through this database's open transaction and are
                // expected not to throw.
                DBObject pObj1 = (DBObject)pDwgTransaction.GetObject(xrefObjId, OpenMode.ForRead);
                {
                  TransactionManager pMan1 = db.TransactionManager;
                  DBObject pObj2 = (DBObject)pMan1.GetObject(xrefObjId, OpenMode.ForRead);
                  checkAnotherDb(db);
                }
              }
            }
          }
          pDwgTransaction.Commit();
        }
      }
    }
    /// <summary>
    /// Reads with_xref_2.dwg into a second database, resolves its first xref the same way, and
    /// opens that xref's first entity through the caller's TransactionManager. The caller must
    /// still have a top transaction open, holding exactly four opened objects, or the count asserts
    /// fail.
    /// </summary>
    void checkAnotherDb(Database existingOldDb)
    {
      String file = GetFileForRead(@"with_xref_2.dwg");

      using (Database db = new Database(false, true))
      {
        db.ReadDwgFile(file, FileOpenMode.OpenForReadAndReadShare, false, null);

        // This manager belongs to existingOldDb, not to the database read below, so its
        // TopTransaction is the caller's transaction.
        TransactionManager backupMan = existingOldDb.TransactionManager;
        using (Transaction pDwgTransaction = db.TransactionManager.StartTransaction())
        {
          using (BlockTableRecordEnumerator ms = ((BlockTableRecord)pDwgTransaction.GetObject(db.CurrentSpaceId, OpenMode.ForRead)).GetEnumerator())
          {
            ms.MoveNext();
            BlockTableRecord pWindXref = (BlockTableRecord)((BlockReference)pDwgTransaction.GetObject(ms.Current, OpenMode.ForRead)).BlockTableRecord.GetObject(OpenMode.ForRead);
            if (pWindXref.IsFromExternalReference)
            {
              ObjectIdCollection reloadingXrefs = new ObjectIdCollection();
              reloadingXrefs.Add(pWindXref.ObjectId);
              db.ReloadXrefs(reloadingXrefs);
              Assert(pWindXref.IsResolved);
              using (BlockTableRecordEnumerator xrefSsSnapshootementIter = pWindXref.GetEnumerator())
              {
                xrefSsSnapshootementIter.MoveNext();
                ObjectId xrefObjId = xrefSsSnapshootementIter.Current;

                {
                  TransactionManager pMan2 = backupMan;
                  // Opening an object of this second database through the other database's manager
                  // must raise that manager's opened-object count from 4 to 5.
                  int sizeOfOpened2 = pMan2.TopTransaction.NumberOfOpenedObjects;
                  Assert(sizeOfOpened2 == 4);
                  pMan2.GetObject(xrefObjId, OpenMode.ForRead);
                  sizeOfOpened2 = pMan2.TopTransaction.NumberOfOpenedObjects;
                  Assert(sizeOfOpened2 == 5);
                }
              }
            }
          }
          pDwgTransaction.Commit();
        }
      }
    }

    /// <summary>
    /// Acts only when the viewport table has an *Active record. In that case it creates a
    /// NEW_BACKGROUND dictionary in the named-objects dictionary, stores an ImageBackground for
    /// strImage under BACKGROUND, and points the active viewport's Background at it. The
    /// transaction is committed whether or not anything was written.
    /// </summary>
    static void SetImageBackground(Database db, string strImage)
    {
        using (Transaction myTrans = db.TransactionManager.StartTransaction())
        {
            ViewportTable pVpTable = (ViewportTable)myTrans.GetObject(db.ViewportTableId, OpenMode.ForRead);
            if (pVpTable.Has("*Active"))
            {
                DBDictionary pNamedDict;
                // Opened for write because SetAt below adds an entry to it.
                pNamedDict = (DBDictionary)myTrans.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);

                DBDictionary pBkgndDict = new DBDictionary();
                // SetAt makes the new dictionary database-resident under the named-objects
                // dictionary. It comes before AddNewlyCreatedDBObject, which then hands ownership
                // to the transaction.
                pNamedDict.SetAt("NEW_BACKGROUND", pBkgndDict);
                myTrans.AddNewlyCreatedDBObject(pBkgndDict, true);

                ImageBackground pBkgndImage = new ImageBackground();
                pBkgndImage.ImageFileName = strImage;
                WriteLine("ImageBackground.ImageFileName = {0}", pBkgndImage.ImageFileName);

                // SetAt returns the stored object's id, and that id is what the viewport record
                // references below.
                ObjectId bkgndId = pBkgndDict.SetAt("BACKGROUND", pBkgndImage);
                myTrans.AddNewlyCreatedDBObject(pBkgndImage, true);
                ViewportTableRecord pVptRec = (ViewportTableRecord)myTrans.GetObject(pVpTable["*Active"], OpenMode.ForWrite);
                

                pVptRec.Background = bkgndId;
            }
            myTrans.Commit();
        }
    }

    /// <summary>
    /// Saves one database with an image background on its active viewport. It then builds a second
    /// database with ground-plane, solid and image backgrounds in the background dictionary, adds
    /// one named view per background, and saves that database too.
    /// </summary>
    void BackGroundTest(String imgFile)
    {
      using (Database pImageDb = CreateDatabase(true, true))
      {
        SetImageBackground(pImageDb, GetFileForRead(@"OdWriteEx.jpg", "*.jpg"));
        SaveAs(pImageDb, "ImageBackgroundsTest_");
      }

      using (Database pTry = CreateDatabase(true, true))
      {
      using (Transaction myTrans = pTry.TransactionManager.StartTransaction())
      {
                    // Passing true asks for the background dictionary to be created if it is
                    // missing. The wrapper comes from ObjectId.GetObject and is disposed in the
                    // finally block below.
                    DBDictionary itDict = Background.GetBackgroundDictionaryId(pTry, true).GetObject(OpenMode.ForWrite) as DBDictionary;
          {
            try
            {               
              // Create a GroundPlane Background
              Guid gPlaneName = Guid.NewGuid();
              GroundPlaneBackground pBkgndGPlane = new GroundPlaneBackground();
              pBkgndGPlane.ColorGroundPlaneFar = new EntityColor(255, 0, 0);
              pBkgndGPlane.ColorGroundPlaneNear = new EntityColor(255, 150, 0);
              pBkgndGPlane.ColorSkyHorizon = new EntityColor(0, 255, 0);
              pBkgndGPlane.ColorSkyZenith = new EntityColor(0, 0, 255);
              pBkgndGPlane.ColorUndergroundAzimuth = new EntityColor(127, 127, 0);
              pBkgndGPlane.ColorUndergroundHorizon = new EntityColor(0, 127, 127);

              WriteLine("GroundPlaneBackground.ColorGroundPlaneFar = {0}", pBkgndGPlane.ColorGroundPlaneFar.ToString());
              WriteLine("GroundPlaneBackground.ColorGroundPlaneNear = {0}", pBkgndGPlane.ColorGroundPlaneNear.ToString());
              WriteLine("GroundPlaneBackground.ColorSkyHorizon = {0}", pBkgndGPlane.ColorSkyHorizon.ToString());
              WriteLine("GroundPlaneBackground.ColorSkyZenith = {0}", pBkgndGPlane.ColorSkyZenith.ToString());
              WriteLine("GroundPlaneBackground.ColorUndergroundAzimuth = {0}", pBkgndGPlane.ColorUndergroundAzimuth.ToString());
              WriteLine("GroundPlaneBackground.ColorUndergroundHorizon = {0}", pBkgndGPlane.ColorUndergroundHorizon.ToString());

              // Each background is first stored under a fresh GUID key and then renamed to its own
              // handle text. SetAt must come first, because the object has no handle until it is
              // in the database.
              itDict.SetAt(gPlaneName.ToString(), pBkgndGPlane);
              itDict.SetName(gPlaneName.ToString(), pBkgndGPlane.Handle.ToString());

              SolidBackground pBkgndSolid = new SolidBackground();
              pBkgndSolid.Color = new EntityColor(255, 0, 255);
              WriteLine("SolidBackground.Color = {0}", pBkgndSolid.Color.ToString());

              Guid solidName = Guid.NewGuid();
              itDict.SetAt(solidName.ToString(), pBkgndSolid);
              itDict.SetName(solidName.ToString(), pBkgndSolid.Handle.ToString());

              ImageBackground background = new ImageBackground();
              background.ImageFileName = GetFileForRead(@"OdWriteEx.jpg", "*.jpg");
              WriteLine("ImageBackground.ImageFileName = {0}", background.ImageFileName);

              Guid imageName = Guid.NewGuid();
              itDict.SetAt(imageName.ToString(), background);
              itDict.SetName(imageName.ToString(), background.Handle.ToString());

              // Offset and Scale are set after the image is stored, so they change an object that
              // is already database-resident. Scale2d(2) scales both axes by 2.
              background.Offset = new Vector2d(1, 0);
              background.Scale = new Scale2d(2);
              WriteLine("ImageBackground.Offset = {0}", background.Offset);
              WriteLine("ImageBackground.Scale = {0}", background.Scale);

              background.FitToScreen = true;
              background.MaintainAspectRatio = false;
              background.UseTiling = false;
              WriteLine("ImageBackground.FitToScreen = {0}", background.FitToScreen);
              WriteLine("ImageBackground.MaintainAspectRatio = {0}", background.MaintainAspectRatio);
              WriteLine("ImageBackground.UseTiling = {0}", background.UseTiling);

              using (ViewTable viewTable = (ViewTable)myTrans.GetObject(pTry.ViewTableId, OpenMode.ForWrite))
              {
                // The array order is the order in which the three views are added.
                Background[] backgrounds = 
                    new Background[] { pBkgndGPlane, pBkgndSolid, background };
                ObjectId visStUids = pTry.VisualStyleDictionaryId;
                foreach (Background bkgnd in backgrounds)
                {
                  using (ViewTableRecord viewTRecord = new ViewTableRecord())
                  {
                    // Each view is named after its background's class, so the three names
                    // (GroundPlaneBackground, SolidBackground, ImageBackground) are distinct.
                    viewTRecord.Name = bkgnd.GetType().Name;
                    viewTRecord.Background = bkgnd.ObjectId;
                    // The record is added to the table first, so Height, Width, direction and
                    // visual style are then set on a record that is already in the table.
                    viewTable.Add(viewTRecord);
                    viewTRecord.Height = 200;
                    viewTRecord.Width = 300;
                    viewTRecord.IsPaperspaceView = false;

                    WriteLine("ViewTableRecord.IsPaperspaceView = {0}", viewTRecord.IsPaperspaceView);
                    WriteLine("ViewTableRecord.IsUcsAssociatedToView = {0}", viewTRecord.IsUcsAssociatedToView);

                    viewTRecord.ViewDirection = Vector3d.ZAxis;
                    using (DBDictionary visualStyles = (DBDictionary)myTrans.GetObject(visStUids, OpenMode.ForRead))
                    {
                      // Only the first visual-style entry is used, because the loop breaks after
                      // one assignment. If the dictionary is empty, VisualStyleId keeps its
                      // default.
                      foreach (DBDictionaryEntry pair in visualStyles)
                      {
                        viewTRecord.VisualStyleId = pair.m_value;
                        break;
                      }
                    }
                  }
                }
              }
            }
            finally
            {
              // The as cast above yields null if the object is not a DBDictionary, hence the check
              // before Dispose.
              if (itDict != null)
                itDict.Dispose();
            }
          }

          myTrans.Commit();
          // Saving runs after Commit, so the file contains the committed backgrounds and views.
          SaveAs(pTry, "BackgroundsTest_");
        }
      }
    }
    /// <summary>
    /// Layout-manager event handlers. Each one ignores its arguments and writes a single fixed
    /// line.
    /// </summary>
    private void layMgr_PlotStyleTableChanged(object sender, PlotStyleTableChangedEventArgs e)
    {
      TestCore.WriteLine("PlotStyleTableChanged");
    }

    private void layMgr_LayoutCopied(object sender, LayoutCopiedEventArgs e)
    {
      TestCore.WriteLine("LayoutCopied");
    }

    private void layMgr_LayoutToBeRenamed(object sender, LayoutRenamedEventArgs e)
    {
      TestCore.WriteLine("LayoutToBeRenamed");
    }

    private void layMgr_LayoutRenamed(object sender, LayoutRenamedEventArgs e)
    {
      TestCore.WriteLine("LayoutRenamed");
    }

    private void layMgr_AbortLayoutRename(object sender, LayoutRenamedEventArgs e)
    {
      TestCore.WriteLine("AbortLayoutRename");
    }

    private void layMgr_LayoutToBeRemoved(object sender, LayoutEventArgs e)
    {
      TestCore.WriteLine("LayoutToBeRemoved");
    }

    private void layMgr_LayoutToBeCopied(object sender, LayoutEventArgs e)
    {
      TestCore.WriteLine("LayoutToBeCopied");
    }

    private void layMgr_LayoutSwitched(object sender, LayoutEventArgs e)
    {
      TestCore.WriteLine("LayoutSwitched");
    }

    private void layMgr_LayoutRemoved(object sender, LayoutEventArgs e)
    {
      TestCore.WriteLine("LayoutRemoved");
    }

    private void layMgr_LayoutCreated(object sender, LayoutEventArgs e)
    {
      TestCore.WriteLine("LayoutCreated");
    }

    private void layMgr_AbortLayoutRemoved(object sender, LayoutEventArgs e)
    {
      TestCore.WriteLine("AbortLayoutCopied");
    }

    private void layMgr_AbortLayoutCopied(object sender, LayoutEventArgs e)
    {
      TestCore.WriteLine("AbortLayoutCopied");
    }
  }
}
