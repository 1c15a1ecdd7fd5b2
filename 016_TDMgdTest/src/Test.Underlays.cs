/*
 * Runs a set of test methods on the partial Test class against the Teigha .NET database API. All
 * but one method builds or reads its own Database, changes it inside transactions that it commits,
 * and reports through WriteToLog, WriteLine and Assert. The tests cover hyperlinks on an entity,
 * errors from dynamic module loading, PDF underlay definitions and references, dynamic block
 * property collections, DXF read and write, and drawing through a test world-draw context. Within
 * a method, ObjectIds captured in one transaction are reopened in later ones, so the transactions
 * must run in the order written. Several tests save their result with SaveAs.
 */
using System.IO;

using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Colors;
using Teigha.GraphicsInterface;
using Teigha.Runtime;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    /// <summary>
    /// Runs four transactions in order: create a circle, attach two hyperlinks, add and rename a
    /// third, then edit the first entry and empty the collection.
    /// </summary>
    public void HyperlinkCollection_Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        TransactionManager tm = db.TransactionManager;
        // Declared outside the transactions so that the circle's ObjectId, assigned in the first
        // commit, can be reopened in each later transaction.
        ObjectId id;
        using(Transaction t = tm.StartTransaction())
        {
          using (BlockTableRecord btr = t.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
          {
            // A circle of radius 5 centred on the origin, with its normal along Z.
            Circle cir = new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), 5);
            id = btr.AppendEntity(cir);
            // Passing true registers the new circle with the transaction, so it is written when
            // the transaction commits.
            t.AddNewlyCreatedDBObject(cir, true);
          }
          t.Commit();
        }

        using (Transaction t = tm.StartTransaction())
        {
          using (BlockTableRecord btr = t.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
          {
            // The entity is opened for write because its hyperlink collection is modified through
            // it.
            Entity ent = t.GetObject(id, OpenMode.ForWrite) as Entity;
            HyperLinkCollection collection = ent.Hyperlinks;
            HyperLink hLink = new HyperLink();
            hLink.Description = "test hyperlink description";
            hLink.Name = "test hyperlink name";
            hLink.SubLocation = "https://adndevblog.typepad.com/autocad/2012/05/how-to-create-a-hyperlink-on-an-entity.html";
            collection.Add(hLink);

            HyperLink hLink2 = new HyperLink();
            hLink2.Description = "test hyperlink description 2";
            hLink2.Name = "test hyperlink name 2";
            hLink2.SubLocation = "https://adndevblog.typepad.com/autocad/2012/05/how-to-create-a-hyperlink-on-an-entity.html";
            collection.Add(hLink2);
          }
          t.Commit();
        }

        using (Transaction t = tm.StartTransaction())
        {
          using (BlockTableRecord btr = t.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
          {
            Entity ent = t.GetObject(id, OpenMode.ForWrite) as Entity;
            HyperLinkCollection collection = ent.Hyperlinks;
            HyperLink hLink = new HyperLink();
            hLink.Description = "hyperlink which will be modified";
            hLink.Name = "modifiable hyperlink name";
            hLink.SubLocation = "https://adndevblog.typepad.com/autocad/2012/05/how-to-create-a-hyperlink-on-an-entity.html";
            collection.Add(hLink);

            // The name is changed after Add. The loop below logs the names the collection holds,
            // which shows whether the collection kept this object or a copy of it.
            hLink.Name = "modified name";

            foreach (var item in collection)
            {
              WriteToLog(((HyperLink)item).Name);
            }
          }
          t.Commit();
        }

        using (Transaction t = tm.StartTransaction())
        {
          using (BlockTableRecord btr = t.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord)
          {
            Entity ent = t.GetObject(id, OpenMode.ForWrite) as Entity;
            HyperLinkCollection collection = ent.Hyperlinks;
            // The same check, made by index: the edited item is compared with a second read of
            // collection[0], and the logged boolean records whether both reads share the change.
            HyperLink hLink = collection[0];
            hLink.Description = "new description";

            bool sameDescription = collection[0].Description.Equals(hLink.Description);

            WriteToLog("item in collection is also modified together with picked item: " + sameDescription);

            // RemoveAt(0) drops the first entry, then Clear removes whatever remains of the three
            // hyperlinks added earlier.
            collection.RemoveAt(0);
            collection.Clear();
          }
          t.Commit();
        }
      }
    }

    /// <summary>
    /// Loading a missing module or app must either succeed silently or throw an exception whose
    /// message contains both "found" and "module". Any other message fails the assertion. Loading
    /// GripPoints must return a non-null module.
    /// </summary>
    public void LoadModuleIssues_Test()
    {
      try
      {
        SystemObjects.DynamicLinker.LoadModule("module_which_does_not_exist", true, false);
      }
      catch (System.Exception ex)
      {
        if (!(ex.Message.Contains("found") && ex.Message.Contains("module")))
        {
          Assert(false, "Unexpected error message");
        }
      }

      try
      {
        SystemObjects.DynamicLinker.LoadApp("app_which_does_not_exist", true, false);
      }
      catch (System.Exception ex)
      {
        if (!(ex.Message.Contains("found") && ex.Message.Contains("module")))
        {
          Assert(false, "Unexpected error message");
        }
      }

      // The same missing module, with the second argument false. This call sits outside any try
      // block, so an exception here ends the test.
      SystemObjects.DynamicLinker.LoadModule("module_which_does_not_exist", false, false);

      //this should pass
      Module module = SystemObjects.DynamicLinker.LoadModule("GripPoints", true, false);
      Assert(module != null);
    }

    public void UnderlayReference_Test()
    {
      // The first file backs the PDF definition, and the second is later used to repoint the
      // reference's path.
      string filePath = GetFileForRead("PDF_Import.pdf", "*.pdf");
      string newFilePath = GetFileForRead("PDF_Import2.pdf", "*.pdf");

      using (Database db = CreateDatabase(true, true))
      {
        TransactionManager tm = db.TransactionManager;
        
        using (Transaction t = tm.StartTransaction())
        {
          ObjectId currentId = db.CurrentSpaceId;
          using (BlockTableRecord ms = currentId.GetObject(OpenMode.ForWrite) as BlockTableRecord)
          {
            DBDictionary dNamedObj = (DBDictionary)t.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
            // Key of the PDF definition dictionary under the named objects dictionary. It is
            // created only when absent, so a database that already has it keeps its existing
            // entries.
            string filterKey = UnderlayDefinition.GetDictionaryKey(typeof(PdfDefinition));

            if (!dNamedObj.Contains(filterKey))
            {
              using (DBDictionary dPdf = new DBDictionary())
              {
                dNamedObj.SetAt(filterKey, dPdf);
                t.AddNewlyCreatedDBObject(dPdf, true);
              }
            }

            // Reopened by key, whether it was just created or already existed.
            DBDictionary dPdfFilters = (DBDictionary)t.GetObject(dNamedObj.GetAt(filterKey), OpenMode.ForWrite);

            ObjectId idPdfFilter;
            using (PdfDefinition pdfFilter = new PdfDefinition())
            {
              pdfFilter.SourceFileName = filePath;
              // The definition is stored under "TEST", and the second transaction asserts that the
              // reference's Name equals this key.
              idPdfFilter = dPdfFilters.SetAt("TEST", pdfFilter);
              t.AddNewlyCreatedDBObject(pdfFilter, true);
            }


            using (PdfReference pdfRef = new PdfReference())
            {              
              // Before DefinitionId is set, reading Name or setting Path may throw. If it does,
              // the catch requires the message to be exactly "eNullObjectId".
              try
              {
                string name = pdfRef.Name;
                pdfRef.Path = newFilePath;
              }
              catch (Exception exc)
              {
                Assert(exc.Message == "eNullObjectId");
              }

              // Linking the reference to the stored definition is what the second transaction
              // relies on when it reads the name and path back.
              pdfRef.DefinitionId = idPdfFilter;

              ms.AppendEntity(pdfRef);
              t.AddNewlyCreatedDBObject(pdfRef, true);

            }
          }
          t.Commit();
        }

        using (Transaction t = tm.StartTransaction())
        {
          ObjectId currentId = db.CurrentSpaceId;
          using (BlockTableRecord ms = currentId.GetObject(OpenMode.ForWrite) as BlockTableRecord)
          {
            DBDictionary dNamedObj = (DBDictionary)t.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
            string filterKey = UnderlayDefinition.GetDictionaryKey(typeof(PdfDefinition));

            DBDictionary dPdfFilters = (DBDictionary)t.GetObject(dNamedObj.GetAt(filterKey), OpenMode.ForWrite);

            foreach (ObjectId idPdfFilter in ms)
            {
              // Each entity in the current space is opened directly rather than through the
              // transaction. Only underlay references are checked below.
              using (Entity e = (Entity)idPdfFilter.Open(OpenMode.ForWrite, false, true))
              {
                if (e is UnderlayReference)
                {
                  UnderlayReference pdfref = (UnderlayReference)e;
                  string name = pdfref.Name;
                  Assert(name == "TEST");
                  // Renames the reference through its Name property and reads the name back to
                  // confirm the change.
                  pdfref.Name = "test_changed";
                  name = pdfref.Name;
                  Assert(name == "test_changed");
                  // Logs the path from the first file before it is replaced by the second file's
                  // path.
                  WriteToLog(pdfref.Path);
                  pdfref.Path = newFilePath;
                  Assert(pdfref.Path == newFilePath);

                  UnderlayLayerCollection col = pdfref.UnderlayLayerCollection;
                }
              }
            }
          }
          t.Commit();
        }

        SaveAs(db, "UnderlayReference_Test.dwg");
      }
    }


    /// <summary>
    /// Reads DynamicBlocks.dwg into a database created with both flags false. Each dynamic block
    /// reference in model space is checked so that disposing one property collection leaves later
    /// ones usable, and each must report exactly two properties.
    /// </summary>
    public void DynamicBlockReferencePropertyCollection_Test()
    {
      string dynamicblocks = GetFileForRead("DynamicBlocks.dwg");

      using (Database db = CreateDatabase(false, false))
      {
        db.ReadDwgFile(dynamicblocks, FileShare.Read, true, "");

        using (Transaction t = db.TransactionManager.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead))
          {
            using (var mt = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
            {
              foreach (ObjectId id in mt)
              {
                using (var ent = (Entity)id.Open(OpenMode.ForRead))
                {
                  if (ent is BlockReference)
                  {
                    var blkref = (ent as BlockReference);
                    if (blkref.IsDynamicBlock)
                    {
                      WriteLine("Dynamic block {0}, DynamicBlockTableRecord = ({1})", blkref.Name, blkref.DynamicBlockTableRecord.Handle);
                      // The collection from this first read is disposed immediately. The assert
                      // below then requires that a fresh read returns one that is not disposed.
                      blkref.DynamicBlockReferencePropertyCollection.Dispose();
                      DynamicBlockReferencePropertyCollection propsCollection = blkref.DynamicBlockReferencePropertyCollection;

                      Assert(!propsCollection.IsDisposed);

                      int coll_count = propsCollection.Count;

                      // Every dynamic block reference in the sample drawing must carry exactly two
                      // properties.
                      Assert(coll_count == 2);

                      DynamicBlockReferencePropertyCollection collection1 = blkref.DynamicBlockReferencePropertyCollection;
                      DynamicBlockReferencePropertyCollection collection2 = blkref.DynamicBlockReferencePropertyCollection;

                      // Two separate reads are taken, and disposing the first must not mark the
                      // second as disposed.
                      collection1.Dispose();

                      Assert(!collection2.IsDisposed);
                    }
                  }
                }
              }
            }
          }
          t.Commit();
        }

        SaveAs(db, "DynamicBlockReferencePropertyCollection_Test.dwg");
      }
    }
    public void DXF_Test()
    {
      // The DXF file is loaded through ReadDwgFile, the same entry point used for DWG files.
      string dxf = GetFileForRead("DXF sample.dxf");

      using (Database dxfDb = CreateDatabase(false, false))
      {
        dxfDb.ReadDwgFile(dxf, FileShare.Read, true, "");

        using (Transaction t = dxfDb.TransactionManager.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)t.GetObject(dxfDb.BlockTableId, OpenMode.ForRead))
          {
            using (var mt = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
            {
              foreach (ObjectId id in mt)
              {
                // Logs each model space ObjectId, which confirms that the DXF entities were loaded
                // and can be enumerated.
                WriteToLog(id.ToString());
              }
            }
          }
          t.Commit();
        }
        SaveAs(dxfDb, "DXF_Test.dwg");
        // The DXF written here is deleted on the next line, so the test only checks that DxfOut
        // completes without throwing.
        dxfDb.DxfOut(TestAux.OutputDirectory + "DXF_Test.dxf", 16, true);
        File.Delete(TestAux.OutputDirectory + "DXF_Test.dxf");
      }
    }

    /// <summary>
    /// Sets a true color on the sub-entity traits of a test world-draw context, then draws a
    /// TestDrawable through that context inside a transaction.
    /// </summary>
    public void WorldDraw_Color_Transparency_SybEntityTraits_Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (TestWorldDraw wd = new TestWorldDraw(db, RegenType.StandardDisplay))
        {
          TransactionManager tm = db.TransactionManager;
          using (Transaction t = tm.StartTransaction())
          {
            using (BlockTableRecord ms = tm.GetObject(db.CurrentSpaceId, OpenMode.ForRead, false) as BlockTableRecord)
            {
              // Red, green and blue components, with blue at 10, set before drawing so that the
              // drawable sees them in the context's traits.
              wd.SubEntityTraits.TrueColor = new EntityColor(255, 255, 10);
              TestDrawable ent = new TestDrawable();

              ent.WorldDraw(wd);
            }
            t.Commit();
          }
        }
      }
    }

    /// <summary>
    /// The input is multiplied by QualenixPI before dividing by 180, so an input of 180 returns
    /// QualenixPI itself.
    /// </summary>
    double QualenixToRadian(double deg)
    {
      // Converts degrees by the ratio QualenixPI / 180; for example, 90 gives QualenixPI / 2.
      return deg * QualenixPI / 180;
    }
  }
}
