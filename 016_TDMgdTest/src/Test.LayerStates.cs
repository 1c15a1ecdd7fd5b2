/*
 * A set of private checks in the Test class, each driving one area of the Teigha .NET API and
 * reporting through Assert and WriteLine. They render a DWG to a bitmap under an Entity overrule
 * with one block reference highlighted, assign a material to several entity kinds, compare an
 * ImageFileTexture, parse block names from paths, read IdPair flags, trace layer state manager
 * events, follow TransactionManager.TopTransaction through nested transactions, read a view's
 * client info, append many lines while checking their ids, and call a line's closest-point
 * queries. Each method creates its own database through CreateDatabase and finds input files
 * through GetFileForRead. The only process-wide state touched is the overrule registration and the
 * Overrule.Overruling switch, which the first method turns on and off again around its work.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Teigha.Colors;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using System.Linq;
using System.IO.IsolatedStorage;
using System.IO.Packaging;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.ModelerGeometry;
using System.Drawing;
using Polyline = Teigha.DatabaseServices.Polyline;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    #region DrawableOverrule_hilight_13667 test
    /// <summary>
    /// The overrule is registered on the Entity class, so it applies to every entity drawn until it
    /// is removed. The removal and the switch-off at the end sit outside any finally block, so they
    /// run only when the body completes.
    /// </summary>
    private void DrawableOverrule_hilight_13667_Test()
    {
      string fileName = GetFileForRead("Simple Ring.dwg");

      // enable overruling
      Overrule.Overruling = true;
      // add the overrule
      using (RXClass rClass = RXObject.GetClass(typeof(Entity)))
        Overrule.AddOverrule(rClass, Test.ExampleOverrule.overrule, true /*additionOnly*/);

      using (Database db = CreateDatabase(false, false))
      {
        // Reads the drawing shared for reading, without code page conversion and with an empty
        // password.
        db.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, "");
        using (Transaction trans = db.TransactionManager.StartTransaction())
        {
          var outputFileName = TestAux.OutputDirectory + "Teigha_TestFile_DrawableOverrule.bmp";

          // Loads the OpenGL graphics module by file name and creates an offscreen bitmap device
          // from it; both are disposed when the nested using blocks end.
          using (var pModule = (Teigha.GraphicsSystem.GsModule)SystemObjects.DynamicLinker.LoadModule("WinOpenGL.txv", false, true))
          using (Device pSnapshotDevice = pModule.CreateBitmapDevice())
          {
            // The properties dictionary is written and disposed before any views exist: 8 bits per
            // pixel and block caching on.
            using (Dictionary props = pSnapshotDevice.Properties)
            {
              props.AtPut("BitPerPixel", new RxVariant(8));
              props.AtPut("BlocksCache", new RxVariant(true));
            }
            using (var pBMPDbCtx = new ContextForDbDatabase(db))
            {
              // The grey background here has alpha 0; the device background set below is white,
              // also with alpha 0.
              pBMPDbCtx.PaletteBackground = System.Drawing.Color.FromArgb(0, 100, 100, 100);
              pBMPDbCtx.UseGsModel = true;

              // Builds the views of the database's active layout onto the bitmap device through
              // the database context.
              using (LayoutHelperDevice pSnapshotHelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(pSnapshotDevice, pBMPDbCtx))
              {
                pSnapshotHelperDevice.SetLogicalPalette(Device.LightPalette);
                // OnSize gives the views a 1000 by 1000 area before the first Update, and the same
                // rectangle is reused for the snapshot.
                var pSnapshotHelperRect = new Rectangle(0, 0, 1000, 1000);
                pSnapshotHelperDevice.OnSize(pSnapshotHelperRect);
                pSnapshotHelperDevice.BackgroundColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
                // This first Update draws the drawing before the highlight, so the second Update
                // works on views that already exist.
                pSnapshotHelperDevice.Update();

                // Hilight entity
                if (db.TryGetObjectId(new Handle(178), out ObjectId id))
                {
                  // The cast throws if the object with that handle is not a block reference; it is
                  // opened for write because Visible is set.
                  using (var bref = (BlockReference)trans.GetObject(id, OpenMode.ForWrite))
                  {
                    bref.Highlight();
                    // call visible property method to updated drawable attribute
                    bref.Visible = false;
                    // Visible ends up true again, so the net property value is unchanged.
                    bref.Visible = true;
                  }
                }

                // The second Update redraws the views so the snapshot shows the highlighted state.
                pSnapshotHelperDevice.Update();

                using (var bitmap1 = pSnapshotHelperDevice.ActiveView.GetSnapshot(pSnapshotHelperRect))
                {
                  bitmap1.Save(outputFileName);
                  WriteLine($"\nSnapshot image saved to: {outputFileName}");

                  // GetPEKind reports the machine type of the assembly that defines the helper
                  // device; when its enum name is AMD64, the reference image with the _64 suffix
                  // is loaded instead.
                  Assembly _assebly = Assembly.GetAssembly(pSnapshotHelperDevice.GetType());
                  _assebly.ManifestModule.GetPEKind(out PortableExecutableKinds peKind, out ImageFileMachine machine);
                  string file = GetFileForRead("Teigha_TestFile_DrawableOverrule.bmp", "*.bmp");
                  if ("AMD64".Equals(machine.ToString()))
                    file = GetFileForRead("Teigha_TestFile_DrawableOverrule_64.bmp", "*.bmp");
                  Bitmap bitmap2 = (Bitmap)Bitmap.FromFile(file);
                }
              }
            }
          }
          // Abort rolls back the write-open and the visibility changes made inside the
          // transaction.
          trans.Abort();
        }
      }

      // remove the overrule
      using (RXClass rClass = RXObject.GetClass(typeof(Entity)))
        Overrule.RemoveOverrule(rClass, Test.ExampleOverrule.overrule);
      // disable overruling
      Overrule.Overruling = false;
    }
    #endregion

    #region Entity_Material_12055 test
    /// <summary>
    /// Builds a green, textured material, stores it in the material dictionary, assigns it to six
    /// entities of different kinds in the current space, commits and saves a copy.
    /// </summary>
    private void Entity_Material_12055_Test()
    {
      using (Database wd = CreateDatabase(true, true))
      {
        using (Transaction trans = wd.TransactionManager.StartTransaction())
        {
          Mapper map = new Mapper();
          string file = GetFileForRead("OdWriteEx.jpg", "*.jpg");
          MaterialTexture texMat = new MaterialTexture();
          MaterialMap matMap = new MaterialMap(Source.File, texMat, 50.0, map, MapFilter.Default);

          EntityColor col = new EntityColor(0, 200, 0);
          // The override colour is 0,200,0 with a factor of 1.
          MaterialColor matCol = new MaterialColor(Method.Override, 1, col);
          MaterialDiffuseComponent matDiff = new MaterialDiffuseComponent(matCol, matMap);
          Material material = new Material();
          material.Name = "TestMaterial";
          material.Description = "New Material";

          DBDictionary matDict = (DBDictionary)trans.GetObject(wd.MaterialDictionaryId, OpenMode.ForWrite);
          // SetAt stores the material under its name in the dictionary before
          // AddNewlyCreatedDBObject, and its diffuse and luminance values are set only after it is
          // in the database.
          matDict.SetAt(material.Name, material);
          trans.AddNewlyCreatedDBObject(material, true);

          material.Diffuse = matDiff;
          material.Luminance = 1000.0;
          material.LuminanceMode = LuminanceMode.SelfIllumination;

          using (BlockTableRecord btr = (BlockTableRecord)wd.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Face face = new Face();
            btr.AppendEntity(face);
            trans.AddNewlyCreatedDBObject(face, true);

            Point3d[] points = new Point3d[5]{new Point3d(0.0f, 0.0f, 0.0f), new Point3d(0.0f, 40.0f, 0.0f),
                                 new Point3d(0.0f, 40.0f, 40.0f), new Point3d(40.0f, 40.0f, 40.0f), new Point3d(80.0f, 80.0f, 80.0f)};

            // The loop writes vertex indices 0 to 3 from points[0] to points[3].
            for (short i = 0; i < 4; i++)
            {
              face.SetVertexAt(i, points[i]);
            }
            // The material's ObjectId is valid here because the material was added to the database
            // before this point.
            face.MaterialId = material.ObjectId;

            // Test Circle
            Circle circle = new Circle();
            circle.Center = new Point3d(10.0, 0.0, 0.0);
            circle.Normal = Vector3d.ZAxis;
            circle.Radius = 8.0;
            btr.AppendEntity(circle);
            trans.AddNewlyCreatedDBObject(circle, true);
            circle.MaterialId = material.ObjectId;

            // Test Line
            Line line = new Line();
            line.StartPoint = new Point3d(-3.0, 0.0, 0.0);
            line.EndPoint = new Point3d(-20.0, 0.0, 0.0);
            btr.AppendEntity(line);
            trans.AddNewlyCreatedDBObject(line, true);
            line.MaterialId = material.ObjectId;

            using (Polyline polyline1 = new Polyline())
            {
              // Arguments are index, point, bulge, start width and end width: only the first
              // segment has width 1, and all bulges are 0, so every segment is straight.
              polyline1.AddVertexAt(0, new Point2d(30.0, 22.0), 0, 1, 1);
              polyline1.AddVertexAt(1, new Point2d(35.0, 22.0), 0, 0, 0);
              polyline1.AddVertexAt(2, new Point2d(37.0, 20.0), 0, 0, 0);

              btr.AppendEntity(polyline1);
              trans.AddNewlyCreatedDBObject(polyline1, true);
              polyline1.MaterialId = material.ObjectId;
            }

            Polyline3d polyline3d = new Polyline3d();
            btr.AppendEntity(polyline3d);
            trans.AddNewlyCreatedDBObject(polyline3d, true);

            // Polyline3dInit fills the vertices once the polyline is already appended and
            // registered with the transaction.
            Polyline3dInit(polyline3d);

            polyline3d.MaterialId = material.ObjectId;

            // Twelve zero values are passed as the bulge list, so every segment of the 2D polyline
            // is straight.
            DoubleCollection vexPs = new DoubleCollection();
            for (int i = 0; i < 12; ++i)
              vexPs.Add(0);

            Point3dCollection vertices = collectionForPolyline(5);

            // Simple polyline, elevation 0, not closed, start and end width 0.
            Polyline2d polyline2d = new Polyline2d(Poly2dType.SimplePoly, vertices, 0, false, 0, 0, vexPs);

            btr.AppendEntity(polyline2d);
            trans.AddNewlyCreatedDBObject(polyline2d, true);
            polyline2d.MaterialId = material.ObjectId;
          }
          trans.Commit();
        }
        // SaveAs runs after the commit and after the transaction ends, so the saved file holds the
        // committed entities.
        SaveAs(wd, "Entity_Material_12055_");
      }
    }
    #endregion

    #region ImageFileTexture_13102 test
    /// <summary>
    /// Checks that SourceFileName reads back the path it was given, and that ==, !=, Equals and
    /// GetHashCode behave on a texture; the database and transaction supply context only, since
    /// nothing is added to them.
    /// </summary>
    private void ImageFileTexture_13102_Test()
    {
      using (Database wd = CreateDatabase(true, true))
      {
        using (Transaction trans = wd.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord btr = (BlockTableRecord)wd.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            ImageFileTexture srcTexture = new ImageFileTexture();
            string path = GetFileForRead("OdWriteEx.jpg", "*.jpg");
            srcTexture.SourceFileName = path;

            //check compairison
            Assert(path == srcTexture.SourceFileName);
            Assert(srcTexture != null);
            Assert(!(srcTexture == null));
                    
            // The clone is discarded; the asserts that follow confirm the source still reports the
            // same path afterwards.
            srcTexture.Clone();
            Assert(srcTexture.Equals(srcTexture));
            int h1 = srcTexture.GetHashCode();
            Assert(h1 != 0);
            Assert(path == srcTexture.SourceFileName);
          }
          trans.Commit();
        }
      }
    }
    #endregion

    #region GetBlockNameFromInsertPathName_12533 test
    /// <summary>
    /// Expects the folder and a .dwg or .dxf extension to be stripped in any letter case and with
    /// either slash kind. Only the last extension goes ("ddff.dwg.dxf" gives "ddff.dwg"), an
    /// unknown extension stays ("ddff.dx"), and a bare root or an empty path gives "".
    /// </summary>
    private void GetBlockNameFromInsertPathName_12533_ET()
    {
      Assert(String.Compare("ddff", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:/var/ddff.dxf")) == 0);
      Assert(String.Compare("ddffA", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:/var/ddffA.dwg")) == 0);

      Assert(String.Compare("ddff", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:/var/ddff.DXF")) == 0);
      Assert(String.Compare("ddff", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:\\var\\ddff.DXF")) == 0);

      Assert(String.Compare("ddff.dwg", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:/var/ddff.dwg.dxf")) == 0);
      Assert(String.Compare("ddff.dx", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:/var/ddff.dx")) == 0);

      // With "*" as the extension, GetSymbolNameFromPathName strips ".dx" as well, giving "ddff".
      Assert(String.Compare("ddff", Teigha.DatabaseServices.SymbolUtilityServices.GetSymbolNameFromPathName("c:/var/ddff.dx", "*")) == 0);

      Assert(String.Compare("", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:/")) == 0);
      Assert(String.Compare("", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("c:\\")) == 0);
      Assert(String.Compare("", Teigha.DatabaseServices.SymbolUtilityServices.GetBlockNameFromInsertPathName("")) == 0);
    }
    #endregion

    #region IdPair_12402 test
    /// <summary>
    /// A default IdPair has all three flags false and both ids equal to the id built from pointer
    /// 0; the five-argument constructor sets all three flags from its arguments.
    /// </summary>
    private void IdPair_12402_Test()
    {
      Teigha.DatabaseServices.IdPair idPair;

      idPair = new Teigha.DatabaseServices.IdPair();
      Assert(!(idPair.IsCloned));
      Assert(!(idPair.IsPrimary));
      Assert(!(idPair.IsOwnerTranslated));

      Teigha.DatabaseServices.ObjectId zeroId = new Teigha.DatabaseServices.ObjectId((System.IntPtr)(0));
      Assert(zeroId == idPair.Key);
      Assert(zeroId == idPair.Value);

      Teigha.DatabaseServices.IdPair idPair2 = new Teigha.DatabaseServices.IdPair(zeroId, zeroId, true, true, true);
      Assert(idPair2.IsCloned);
      Assert(idPair2.IsPrimary);
      Assert(idPair2.IsOwnerTranslated);
      Assert(zeroId == idPair2.Key);
      Assert(zeroId == idPair2.Value);
    }
    #endregion

    #region LayerStateManager_15746 test
    /// <summary>
    /// Each handler writes one line naming its event; they are attached only inside the second
    /// database block of LayerStateManager_15746_Test, so output shows which events the operations
    /// raised.
    /// </summary>
    private void LayerStateManager_LayerStateCreated(object sender, LayerStateEventArgs e)
    {
      Test.WriteLine("LayerStateCreated was called\n");
    }
    private void LayerStateManager_LayerStateCompareFailed(object sender, LayerStateEventArgs e)
    {
      Test.WriteLine("LayerStateCompareFailed was called\n");
    }
    private void LayerStateManager_LayerStateToBeRestored(object sender, LayerStateEventArgs e)
    {
      Test.WriteLine("LayerStateToBeRestored was called\n");
    }
    private void LayerStateManager_LayerStateToBeDeleted(object sender, LayerStateEventArgs e)
    {
      Test.WriteLine("LayerStateToBeDeleted was called\n");
    }
    private void LayerStateManager_LayerStateToBeRenamed(object sender, LayerStateRenameEventArgs e)
    {
      Test.WriteLine("LayerStateToBeRenamed was called\n");
    }
    private void LayerStateManager_LayerStateRestored(object sender, LayerStateEventArgs e)
    {
      Test.WriteLine("LayerStateRestored was called\n");
    }
    private void LayerStateManager_AbortLayerStateDelete(object sender, LayerStateEventArgs e)
    {
      Test.WriteLine("AbortLayerStateDelete was called\n");
    }
    private void LayerStateManager_AbortLayerStateRestore(object sender, LayerStateEventArgs e)
    {
      Test.WriteLine("AbortLayerStateRestore was called\n");
    }
    private void LayerStateManager_LayerStateDeleted(object sender, LayerStateDeletedEventArgs e)
    {
      Test.WriteLine("LayerStateDeleted was called\n");
    }
    private void LayerStateManager_AbortLayerStateRename(object sender, LayerStateRenameEventArgs e)
    {
      Test.WriteLine("AbortLayerStateRename was called\n");
    }
    private void LayerStateManager_LayerStateRenamed(object sender, LayerStateRenameEventArgs e)
    {
      Test.WriteLine("LayerStateRenamed was called\n");
    }
    /// <summary>
    /// The first block saves NewLayerState2 into an in-memory copy that is disposed without being
    /// saved, and the second block reads the file fresh, so that state exists there only if the
    /// file already holds it.
    /// </summary>
    private void LayerStateManager_15746_Test()
    {
      var fileName = GetFileForRead("primitives.dwg");
      using (Database db = CreateDatabase(false, false))
      {
        db.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, "");
        var lsm = db.LayerStateManager;
        var newLayerState = "NewLayerState2";
        // The mask keeps only layer colour and linetype; ObjectId.Null passes no viewport.
        if (!lsm.HasLayerState(newLayerState))
          lsm.SaveLayerState(newLayerState, LayerStateMasks.Color | LayerStateMasks.LineType, ObjectId.Null);
      }

      using (Database db = CreateDatabase(false, false))
      {
        db.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndAllShare, false, "");

        var lsm = db.LayerStateManager;
        //subscribe for events
        lsm.LayerStateCreated += new LayerStateEventHandler(LayerStateManager_LayerStateCreated);
        lsm.LayerStateCompareFailed += new LayerStateEventHandler(LayerStateManager_LayerStateCompareFailed);
        lsm.LayerStateToBeRestored += new LayerStateEventHandler(LayerStateManager_LayerStateToBeRestored);
        lsm.LayerStateToBeDeleted += new LayerStateEventHandler(LayerStateManager_LayerStateToBeDeleted);
        lsm.LayerStateRestored += new LayerStateEventHandler(LayerStateManager_LayerStateRestored);
        lsm.AbortLayerStateDelete += new LayerStateEventHandler(LayerStateManager_AbortLayerStateDelete);
        lsm.AbortLayerStateRestore += new LayerStateEventHandler(LayerStateManager_AbortLayerStateRestore);
        lsm.LayerStateDeleted += new LayerStateDeletedEventHandler(LayerStateManager_LayerStateDeleted);
        lsm.LayerStateToBeRenamed += new LayerStateRenameEventHandler(LayerStateManager_LayerStateToBeRenamed);
        lsm.AbortLayerStateRename += new LayerStateRenameEventHandler(LayerStateManager_AbortLayerStateRename);
        lsm.LayerStateRenamed += new LayerStateRenameEventHandler(LayerStateManager_LayerStateRenamed);

        var layerState = "NewLayerState";
        var newLayerState = "NewLayerState2";
        if (!lsm.HasLayerState(layerState))
          lsm.SaveLayerState(layerState, LayerStateMasks.Color | LayerStateMasks.LineType, ObjectId.Null);
        lsm.RenameLayerState(layerState, newLayerState);
        // Restores only colour, with flags 0 and no viewport.
        lsm.RestoreLayerState(newLayerState, ObjectId.Null, 0, LayerStateMasks.Color);
        lsm.DeleteLayerState(newLayerState);

        // Removal with a new delegate instance works because C# delegate equality compares the
        // target and the method, so each handler added above is removed.
        lsm.LayerStateCreated -= new LayerStateEventHandler(LayerStateManager_LayerStateCreated);
        lsm.LayerStateCompareFailed -= new LayerStateEventHandler(LayerStateManager_LayerStateCompareFailed);
        lsm.LayerStateToBeRestored -= new LayerStateEventHandler(LayerStateManager_LayerStateToBeRestored);
        lsm.LayerStateToBeDeleted -= new LayerStateEventHandler(LayerStateManager_LayerStateToBeDeleted);
        lsm.LayerStateRestored -= new LayerStateEventHandler(LayerStateManager_LayerStateRestored);
        lsm.AbortLayerStateDelete -= new LayerStateEventHandler(LayerStateManager_AbortLayerStateDelete);
        lsm.AbortLayerStateRestore -= new LayerStateEventHandler(LayerStateManager_AbortLayerStateRestore);
        lsm.LayerStateDeleted -= new LayerStateDeletedEventHandler(LayerStateManager_LayerStateDeleted);
        lsm.LayerStateToBeRenamed -= new LayerStateRenameEventHandler(LayerStateManager_LayerStateToBeRenamed);
        lsm.AbortLayerStateRename -= new LayerStateRenameEventHandler(LayerStateManager_AbortLayerStateRename);
        lsm.LayerStateRenamed -= new LayerStateRenameEventHandler(LayerStateManager_LayerStateRenamed);
      }
    }
    #endregion

    #region TopTransaction_15880 test
    /// <summary>
    /// Runs the same check twice: none active at first, TopTransaction matches whichever
    /// transaction was started last, and nested ones differ from the outer one. The second pass
    /// gets the manager again after the first using disposed its wrapper, and lets trans3 end by
    /// disposal instead of Abort.
    /// </summary>
    private void TopTransaction_15880_Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Teigha.DatabaseServices.TransactionManager tm = db.TransactionManager)
        {
          Assert(tm.NumberOfActiveTransactions == 0);
          Assert((DisposableWrapper)null == tm.TopTransaction);

          using (Transaction trans = tm.StartTransaction())
          {
            // Hash codes are compared as an identity check between the wrapper TopTransaction
            // returns and the transaction object itself.
            int firstHash = tm.TopTransaction.GetHashCode();
            int hash = trans.GetHashCode();
            Assert(firstHash == hash);
            WriteLine("tr.GetHashCode is " + hash.ToString() + " TopTransaction is " + firstHash.ToString());

            int secondHash, hash1;
            // trans2 is nested inside trans; once its block ends, trans is the top again, so
            // trans3 is also one level deep.
            using (Transaction trans2 = tm.StartTransaction())
            {
              secondHash = tm.TopTransaction.GetHashCode();
              hash1 = trans2.GetHashCode();
              Assert(secondHash == hash1);
              WriteLine("tr.GetHashCode is " + trans2.GetHashCode().ToString() + " TopTransaction is " + tm.TopTransaction.GetHashCode().ToString());
            }

            int thirdHash, hash2;
            using (Transaction trans3 = tm.StartTransaction())
            {
              thirdHash = tm.TopTransaction.GetHashCode();
              hash2 = trans3.GetHashCode();
              Assert(thirdHash == hash2);
              WriteLine("tr.GetHashCode is " + trans3.GetHashCode().ToString() + " TopTransaction is " + tm.TopTransaction.GetHashCode().ToString());
              trans3.Abort();
            }

            // The nested transactions must not share the outer transaction's hash.
            Assert(!(firstHash == secondHash));
            Assert(!(firstHash == thirdHash));
            Assert(!(hash == hash1));
            Assert(!(hash == hash2));
          }
        }

        using (Teigha.DatabaseServices.TransactionManager tm = db.TransactionManager)
        {
          Assert(tm.NumberOfActiveTransactions == 0);
          Assert((DisposableWrapper)null == tm.TopTransaction);

          using (Transaction trans = tm.StartTransaction())
          {
            int firstHash = tm.TopTransaction.GetHashCode();
            int hash = trans.GetHashCode();
            Assert(firstHash == hash);
            WriteLine("tr.GetHashCode is " + hash.ToString() + " TopTransaction is " + firstHash.ToString());

            int secondHash, hash1;
            using (Transaction trans2 = tm.StartTransaction())
            {
              secondHash = tm.TopTransaction.GetHashCode();
              hash1 = trans2.GetHashCode();
              Assert(secondHash == hash1);
              WriteLine("tr.GetHashCode is " + trans2.GetHashCode().ToString() + " TopTransaction is " + tm.TopTransaction.GetHashCode().ToString());
            }

            int thirdHash, hash2;
            using (Transaction trans3 = tm.StartTransaction())
            {
              thirdHash = tm.TopTransaction.GetHashCode();
              hash2 = trans3.GetHashCode();
              Assert(thirdHash == hash2);
              WriteLine("tr.GetHashCode is " + trans3.GetHashCode().ToString() + " TopTransaction is " + tm.TopTransaction.GetHashCode().ToString());
            }

            Assert(!(firstHash == secondHash));
            Assert(!(firstHash == thirdHash));
            Assert(!(hash == hash1));
            Assert(!(hash == hash2));
          }
        }
      }
    }
    #endregion

    #region ClientViewInfo_15784 test
    /// <summary>
    /// Sets up the bitmap device and layout views exactly as the overrule check does, but for a new
    /// database, then requires the active view's client info to carry a viewport id above 0.
    /// </summary>
    private void ClientViewInfo_15784_Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction trans = db.TransactionManager.StartTransaction())
        {
          using (var pModule = (Teigha.GraphicsSystem.GsModule)SystemObjects.DynamicLinker.LoadModule("WinOpenGL.txv", false, true))
          using (Device pSnapshotDevice = pModule.CreateBitmapDevice())
          {
            using (Dictionary props = pSnapshotDevice.Properties)
            {
              props.AtPut("BitPerPixel", new RxVariant(8));
              props.AtPut("BlocksCache", new RxVariant(true));
            }
            using (var pBMPDbCtx = new ContextForDbDatabase(db))
            {
              pBMPDbCtx.PaletteBackground = System.Drawing.Color.FromArgb(0, 100, 100, 100);
              pBMPDbCtx.UseGsModel = true;

              using (LayoutHelperDevice pSnapshotHelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(pSnapshotDevice, pBMPDbCtx))
              {
                pSnapshotHelperDevice.SetLogicalPalette(Device.LightPalette);
                var pSnapshotHelperRect = new Rectangle(0, 0, 1000, 1000);
                pSnapshotHelperDevice.OnSize(pSnapshotHelperRect);
                pSnapshotHelperDevice.BackgroundColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
                pSnapshotHelperDevice.Update();

                var view = pSnapshotHelperDevice.ActiveView;
                ClientViewInfo view_info = view.ClientViewInfo;
                Assert(view_info.ViewportObjectId > 0);
              }
            }
          }
          trans.Abort();
        }
      }
    }
    #endregion

    #region negativeObjId_143 test
    /// <summary>
    /// Appends three million lines in one transaction and asserts for every one that the id's
    /// string form has no minus sign, so the run is long and holds all lines until the commit.
    /// </summary>
    private void negativeObjId_143_Test()
    {
      int count = 3000000;

      Database db = CreateDatabase(true, true);
      using (Transaction trans = db.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          for (int i = 0; i < count; ++i)
          {
            using (Line line = new Line())
            {
              btr.AppendEntity(line);
              // The endpoints are set after AppendEntity, on an entity that is already
              // database-resident.
              line.StartPoint = new Point3d(0, 0, 0);
              line.EndPoint = new Point3d(10, 10, 10);
              Assert(!line.ObjectId.ToString().Contains("-"));
            }
          }
        }
        trans.Commit();
      }
    }
    #endregion

    #region lineGetClosestPointTo test
    /// <summary>
    /// The closest-point queries need the OdCurveFunctions module; if it fails to load, the assert
    /// fails before any geometry is made.
    /// </summary>
    private void lineGetClosestPointTo()
    {
      var module = SystemObjects.DynamicLinker.LoadModule("OdCurveFunctions", false, false);
      if (module == null)
      {
                Assert(false, "For this test need module OdCurveFunctions.");
      }
      Database db = CreateDatabase(true, true);
      using (Transaction trans = db.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          using (Line line = new Line())
          {
            btr.AppendEntity(line);
            line.StartPoint = new Point3d(0, 0, 0);
            line.EndPoint = new Point3d(10, 10, 10);

            // The direction (1,1,1) is parallel to the line itself; the result is discarded, so
            // this only checks that the call returns.
            line.GetClosestPointTo(new Point3d(10, 10, 50), new Vector3d(1, 1, 1), false);

            // Without extension the nearest point is clamped to the segment: t =
            // (10·10+10·10+50·10)/300 = 700/300 ≈ 2.33, which is beyond 1, so it lands on the end
            // point (10,10,10).
            line.GetClosestPointTo(new Point3d(10, 10, 50), false);
          }
        }
        trans.Commit();
      }
      // The module is unloaded only after the transaction has committed and ended.
      SystemObjects.DynamicLinker.UnloadModule("OdCurveFunctions", false);
    }
    #endregion
  }
}
