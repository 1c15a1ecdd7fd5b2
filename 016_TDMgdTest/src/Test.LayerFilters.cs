/*
 * Runs a set of test routines on the partial Test class, each against its own database. The
 * routines cover a graphics device's property dictionary and variant values, block inserts from
 * other drawings, standard plot scales on new layouts, the TEXTFILL setting, layer filters and
 * layer groups, and moving polyline grip points. Each routine makes its changes inside a
 * transaction, commits them, and checks results with Assert or prints them with WriteLine.
 * LayerFilter_Test chains the layer routines: it prints the filters of a drawing read from file,
 * then calls CreateLayerFilters and CreateLayerGroup on that same database. StdScaleTest relies on
 * AddLayout to create, configure and activate each layout in turn.
 */
using System;
using System.IO;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.GraphicsInterface;
using Teigha.DatabaseServices;
using Teigha.GraphicsSystem;
using Teigha.LayerManager;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {       
    /// <summary>
    /// Checks the graphics device's property dictionary and then the typed getters and setters of
    /// RxVariant; any failed check goes through Assert.
    /// </summary>
    void RxVariantTest()
    {        
      // Makes a new database the working database before the graphics module and its bitmap device
      // are created.
      HostApplicationServices.WorkingDatabase = this.CreateDatabase(true, true);
      
      using (GsModule pGs = TestAux.LoadDirectX())
      {
        // A null module fails the test through Assert; the module is disposed when its using block
        // ends.
        if (pGs == null)
          Assert(false, "GraphicsSystem.GsModule is not loaded");

        using (Teigha.GraphicsSystem.Device pDevice = pGs.CreateBitmapDevice())
        {
          using (Teigha.Runtime.Dictionary props = pDevice.Properties)
          {
            // AtPut returns the value stored before the write, wrapped here so it can be disposed.
            // Reading both keys back with At must give the values just written: false for
            // DoubleBufferEnabled and true for DiscardBackFaces.
            using (RxVariant vPrevBackFaces = new RxVariant(props.AtPut("DiscardBackFaces", new RxVariant(true))))
            using (RxVariant vPrevDoubleBuffer = new RxVariant(props.AtPut("DoubleBufferEnabled", new RxVariant(false))))
            using (RxVariant vDoubleBuffer = new RxVariant(props.At("DoubleBufferEnabled")))
            using (RxVariant vBackFaces = new RxVariant(props.At("DiscardBackFaces"))) {
              // The checks below run only when the stored value comes back as a boolean variant;
              // any other type skips the whole dictionary part.
              if (vDoubleBuffer.Type == RxVariantType.RX_VAR_BOOL){
                Assert(!vDoubleBuffer.Boolean);
                Assert(vBackFaces.Boolean);

                WriteLine("DoubleBufferEnabled RxVariant");
                
                int iEntries = props.Count;
                bool bCase = props.IsCaseSensitive;

                // Contains is checked both by integer id and by key name, and KeyAt must turn the
                // id from IdAt back into the same name.
                Assert(props.Contains(0));
                Assert(props.Contains("DiscardBackFaces"));

                int iIdKey = props.IdAt("DiscardBackFaces");
                string sKey = props.KeyAt(iIdKey);
                Assert(sKey == "DiscardBackFaces");

                // The value read by id is written back under the same id, then under the key, so
                // the dictionary keeps its contents; the out parameter receives the object that
                // was stored under that id before the write.
                using (RXObject pVal = props.At(iIdKey))
                {
                  RXObject pIdKeepVal = null;
                  props.AtPut(iIdKey, pVal, out pIdKeepVal);
                  props.AtPut("DiscardBackFaces", pVal);
                  pVal.Dispose();
                  pIdKeepVal.Dispose();
                }

                WriteLine("props.KeyAt(iIdKey)");

                // The enumerator is cast to DictionaryIterator to reach Entry and Key, which are
                // read before the first MoveNext call.
                using (DictionaryIterator iter = props.GetEnumerator() as DictionaryIterator)
                {
                  DictionaryEntry entr = iter.Entry;

                  string key = iter.Key;
                  DictionaryEntry entr2 = iter.Entry;

                  iter.MoveNext();
                }
              }
            }
          }

          WriteLine("Start RxVariant");

          // One variant is built from each constructor overload: empty, bool, the signed and
          // unsigned integer widths, pointer, double and string.
          RxVariant vNull = new RxVariant();

          RxVariant vRef1 = new RxVariant(false);
          RxVariant vRef2 = new RxVariant(1);
          RxVariant vRef3 = new RxVariant((UInt16)128);
          RxVariant vRef4 = new RxVariant((Int16)128);
          RxVariant vRef5 = new RxVariant((UInt32)128);
          RxVariant vRef6 = new RxVariant((Int32)128);
          RxVariant vRef7 = new RxVariant((Int64)128);
          RxVariant vRef8 = new RxVariant(new IntPtr());
          RxVariant vRef9 = new RxVariant(1.1);
          RxVariant var = new RxVariant("abc");

          // A variant built from a string reports RX_VAR_STR. Each setter below then replaces the
          // held value, and the getter of the same type must return it, so all the checks run on
          // one variant whose type keeps changing.
          RxVariantType vt = var.Type;
          Assert(RxVariantType.RX_VAR_STR == vt);

          var.Boolean = false;
          Assert(!(bool)var.Boolean);

          var.UInt8 = 8;
          Assert(var.UInt8 == 8);

          var.Int8 = 8;
          Assert(var.Int8 == 8);
          
          var.UInt16 = 8;
          Assert(var.UInt16 == 8);
          
          var.Int16 = 8;
          Assert(var.Int16 == 8);
          
          var.UInt32 = 8;
          Assert(var.UInt32 == 8L);
          
          var.Int32 = 8;
          Assert(var.Int32 == 8);
          
          var.Int64 = 8;
          Assert(var.Int64 == 8L);
          
          var.Double = 1.8;
          Assert(var.Double == 1.8);

          IntPtr val = new IntPtr();
          var.IntPtr = val;
          Assert(var.IntPtr == val);
          
          String val1 = "asdfasf";
          var.Str = val1;
          Assert(var.Str == val1);

          // None of these variants sits in a using block, so each one is disposed explicitly here.
          vNull.Dispose();
          
          vRef1.Dispose();
          vRef2.Dispose();
          vRef3.Dispose();
          vRef4.Dispose();
          vRef5.Dispose();
          vRef6.Dispose();
          vRef7.Dispose();
          vRef8.Dispose();
          vRef9.Dispose();
          var.Dispose();
        }
      }
    }

    /// <summary>
    /// Writes a new drawing to name holding one circle of radius 5 at the origin in the current
    /// space. The circle is appended to the space and registered with the transaction before
    /// Commit, and the file is saved only after the transaction has ended.
    /// </summary>
    void createFileForInsert(String name)
    {
      using (Database pDb = this.CreateDatabase(true, true))
      {
        using (Transaction pTransaction = pDb.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord pSS = (BlockTableRecord)pDb.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            Circle pCircle1 = new Circle(Point3d.Origin, Vector3d.ZAxis, 5);
            pSS.AppendEntity(pCircle1);
            pTransaction.AddNewlyCreatedDBObject(pCircle1, true);
          }

          pTransaction.Commit();
        }

        pDb.SaveAs(name, DwgVersion.Current);
      }
    }

    /// <summary>
    /// On each of two passes, reads a drawing into a side database, copies it into pDb as the block
    /// ProjectProductID, and adds a green reference to that block at the origin. pDb is saved once,
    /// after both passes.
    /// </summary>
    void BlockReferenceColorTest()
    {
      using (Database pDb = this.CreateDatabase(true, true))
      {
        for (int i = 0; i < 2; ++i)
        {
          String filename = this.GetFileForRead("MastBlock.dwg");
          // Pass 0 reads MastBlock.dwg and pass 1 reads MastBaseBlock.dwg, so both inserts target
          // the same block name.
          if (i == 1)
            filename = this.GetFileForRead("MastBaseBlock.dwg");

          using (Database pDatabase = this.CreateDatabase(false, true))
          {
            pDatabase.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, false, "");
            // The transaction manager belongs to pDb, the target database, and not to the side
            // database that was just read.
            TransactionManager pTransactionManager = pDb.TransactionManager;
            using (Transaction pTransaction = pTransactionManager.StartTransaction())
            {
              using (BlockTableRecord pSS = (BlockTableRecord)pDb.CurrentSpaceId.GetObject(OpenMode.ForWrite))
              {
                using (BlockTable pBT = (BlockTable)pDb.BlockTableId.GetObject(OpenMode.ForRead))
                {
                  Point3d pt = new Point3d(2.0, 2.0, 0.0);
                  String blockName = "ProjectProductID";
                  // Insert copies the side database into pDb under blockName; the block table is
                  // then indexed by that name to get the definition's id.
                  pDb.Insert(blockName, pDatabase, true);
                  ObjectId blkDefId = pBT[blockName];

                  BlockReference pBlockRef = new BlockReference(Point3d.Origin, blkDefId);
                  pSS.AppendEntity(pBlockRef);
                  // The reference is appended to the space and registered with the transaction
                  // before its color is set to RGB (0, 255, 0).
                  pTransactionManager.AddNewlyCreatedDBObject(pBlockRef, true);
                  pBlockRef.Color = Color.FromRgb(0, 255, 0);
                }
              }

              pTransaction.Commit();
            }
          }
        }

        this.SaveAs(pDb, "BlockReferenceColor_test_");
      }
    }

    /// <summary>
    /// Builds three graphics-interface polylines in different ways and moves them through a
    /// PolylineCollection; nothing is asserted, so only the calls themselves are tested.
    /// </summary>
    void GIPolyline()
    {
      using (Database pDb = this.CreateDatabase(true, true))
      {
        Teigha.GraphicsInterface.Polyline pline1 = new Teigha.GraphicsInterface.Polyline();
        pline1.Points.Add(new Point3d(1, 2, 3));
        Point3dCollection pts = new Point3dCollection();
        pts.Add(new Point3d(1, 0, 0));
        pts.Add(new Point3d(10, 0, 0));
        pts.Add(new Point3d(12, 5, 0));
        pts.Add(new Point3d(17, 7, 0));
        // pline2 takes the four points, a +Z normal and sub-entity marker 1 through its
        // constructor.
        Teigha.GraphicsInterface.Polyline pline2 = new Teigha.GraphicsInterface.Polyline(pts, new Vector3d(0, 0, 1), new IntPtr(1));
        Teigha.GraphicsInterface.Polyline pline3 = new Teigha.GraphicsInterface.Polyline();
        // pts gains a fifth point at z 5 after pline2 was built; pline3 then gets the collection
        // through the Points setter, with normal (0,1,1) and marker 1 set as properties.
        pts.Add(new Point3d(17, 7, 5));
        pline3.Points = pts;
        pline3.Normal = new Vector3d(0, 1, 1);
        pline3.BaseSubEntMarker = new IntPtr(1);

        PolylineCollection plc = new PolylineCollection();
        plc.Add(pline1);
        plc.Add(pline2);
        plc.Add(pline3);
        // Count is 3 here. RemoveAt(1) drops pline2 and Add appends it again, giving the order
        // pline1, pline3, pline2, so plc[0] is pline1.
        int i1 = plc.Count;
        plc.RemoveAt(1);
        plc.Add(pline2);
        Teigha.GraphicsInterface.Polyline plTmp = plc[0];
      }
    }

    /// <summary>
    /// Creates a layout named sLay, sets its standard scale type to sst, asserts that the stored
    /// type reads back as sst, prints the scale value and paper units, and makes the layout
    /// current.
    /// </summary>
    void AddLayout(LayoutManager lm, Database database, StdScaleType sst, String sLay)
    {
      using (Transaction pTransaction = database.TransactionManager.StartTransaction())
      {
        ObjectId layoutId = lm.CreateLayout(sLay);
        // The layout is opened directly by its id rather than through the transaction, and the
        // using block closes it before Commit.
        using (Layout pLayout = (Layout)layoutId.Open(OpenMode.ForWrite))
        {
          // The layout is handled as its PlotSettings base, so the validator writes straight into
          // the layout.
          PlotSettings pPS = pLayout;
          PlotSettingsValidator.Current.SetStdScaleType(pPS, sst);
          StdScaleType sst1 = pPS.StdScaleType;
          WriteLine("StdScaleType = {0}", sst.ToString());
          WriteLine("StdScaleType = {0}", sst1.ToString());
          Assert(sst == sst1);
          double dStdScale = pPS.StdScale;
          WriteLine("StdScale = {0}", dStdScale.ToString());
          PlotPaperUnit b = pPS.PlotPaperUnits;
          WriteLine("PlotPaperUnit = {0}", b.ToString());
        }

        pTransaction.Commit();
      }
     
      // The layout is made current only after the transaction has committed.
      lm.CurrentLayout = sLay;
    }


    /// <summary>
    /// Sets Layout1 to a 1:128 inch scale, then adds one layout for each of 31 standard scale types
    /// and saves the drawing.
    /// </summary>
    void StdScaleTest()
    {
      using (Database pDb = this.CreateDatabase(true, true))
      {
        // The layout manager comes from LayoutManager.Current, not from pDb, and Layout1 is made
        // current before its id is looked up.
        LayoutManager lm = LayoutManager.Current;
        lm.CurrentLayout = "Layout1";
        ObjectId layoutId = lm.GetLayoutId("Layout1");
        using (Transaction pTransaction = pDb.TransactionManager.StartTransaction())
        {
          using (Layout pLayout = (Layout)pTransaction.GetObject(layoutId, OpenMode.ForWrite))
          {
            PlotSettings pPS = pLayout;
            (new PlotSettings(pLayout.ModelType)).CopyFrom(pLayout);
            PlotSettingsValidator.Current.SetStdScaleType(pPS, StdScaleType.StdScale1To128Inch);
          }

          pTransaction.Commit();
        }

        int ls = lm.LayoutCount;      

        // Each AddLayout call leaves its own layout current, so the last one, the 100:1 layout, is
        // current when the drawing is saved.
        AddLayout(lm, pDb, StdScaleType.StdScale1To128Inch, "QUALENIX_Layout1To128Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To64Inch, "QUALENIX_Layout1To64Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To32Inch, "QUALENIX_Layout1To32Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To16Inch, "QUALENIX_Layout1To16Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale3To32Inch, "QUALENIX_Layout3To32Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To8Inch, "QUALENIX_Layout1To8Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale3To16Inch, "QUALENIX_Layout3To16Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To4Inch, "QUALENIX_Layout1To4Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale3To8Inch, "QUALENIX_Layout3To8Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To2Inch, "QUALENIX_Layout1To2Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale3To4Inch, "QUALENIX_Layout3To4Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To1Inch, "QUALENIX_Layout1To1Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale3To1Inch, "QUALENIX_Layout3To1Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale6To1Inch, "QUALENIX_Layout6To1Inch");
        AddLayout(lm, pDb, StdScaleType.StdScale1To1Ft, "QUALENIX_Layout1To1Ft");
        AddLayout(lm, pDb, StdScaleType.StdScale1To1, "QUALENIX_Layout1To1");
        AddLayout(lm, pDb, StdScaleType.StdScale1To2, "QUALENIX_Layout1To2");
        AddLayout(lm, pDb, StdScaleType.StdScale1To4, "QUALENIX_Layout1To4");
        AddLayout(lm, pDb, StdScaleType.StdScale1To8, "QUALENIX_Layout1To8");
        AddLayout(lm, pDb, StdScaleType.StdScale1To10, "QUALENIX_Layout1To10");
        AddLayout(lm, pDb, StdScaleType.StdScale1To16, "QUALENIX_Layout1To16");
        AddLayout(lm, pDb, StdScaleType.StdScale1To20, "QUALENIX_Layout1To20");
        AddLayout(lm, pDb, StdScaleType.StdScale1To30, "QUALENIX_Layout1To30");
        AddLayout(lm, pDb, StdScaleType.StdScale1To40, "QUALENIX_Layout1To40");
        AddLayout(lm, pDb, StdScaleType.StdScale1To50, "QUALENIX_Layout1To50");
        AddLayout(lm, pDb, StdScaleType.StdScale1To100, "QUALENIX_Layout1To100");
        AddLayout(lm, pDb, StdScaleType.StdScale2To1, "QUALENIX_Layout2To1");
        AddLayout(lm, pDb, StdScaleType.StdScale4To1, "QUALENIX_Layout4To1");
        AddLayout(lm, pDb, StdScaleType.StdScale8To1, "QUALENIX_Layout8To1");
        AddLayout(lm, pDb, StdScaleType.StdScale10To1, "QUALENIX_Layout10To1");
        AddLayout(lm, pDb, StdScaleType.StdScale100To1, "QUALENIX_Layout100To1");

        this.SaveAs(pDb, "PlotSettingsTest_");
      }
    }

    /// <summary>
    /// Makes pDb the working database, then turns TEXTFILL on and off through the host application
    /// services, asserting each value as it reads back.
    /// </summary>
    void TEXTFILLTest()
    {
      using (Database pDb = this.CreateDatabase(true, true))
      {
        HostApplicationServices.WorkingDatabase = pDb;
        HostApplicationServices.Current.TEXTFILL= true;
        Assert(HostApplicationServices.Current.TEXTFILL);
        HostApplicationServices.Current.TEXTFILL = false;
        Assert(!HostApplicationServices.Current.TEXTFILL);
      }
    }

    /// <summary>
    /// Builds three property filters and checks their defaults, tests the root's second nested
    /// filter against every layer, then appends the three filters to the root collection and writes
    /// the tree back. Any exception is caught and its messages printed, so a failure does not stop
    /// the caller.
    /// </summary>
    public void CreateLayerFilters(Database db)
    {
      try
      {
        LayerFilterTree pFiltTree = db.LayerFilters;

        LayerFilterCollection lfc = pFiltTree.Root.NestedFilters;

        LayerFilter lf1 = new LayerFilter();
        lf1.Name = "Unlocked Layers";
        // An expression compares a layer property with a quoted constant; lf3 joins two such terms
        // with AND.
        lf1.FilterExpression = "LOCKED==\"False\"";
        // A newly created filter allows delete, nesting and rename, and is neither an id filter, a
        // proxy nor dynamically generated.
        Assert(lf1.AllowDelete);
        Assert(lf1.AllowNested);
        Assert(lf1.AllowRename);
        Assert(!lf1.IsIdFilter);
        Assert(!lf1.IsProxy);
        Assert(!lf1.DynamicallyGenerated);

        LayerFilter lf2 = new LayerFilter();
        lf2.Name = "White Layers";
        lf2.FilterExpression = "COLOR==\"7\"";

        LayerFilter lf3 = new LayerFilter();
        String name = "Visible Layers";
        lf3.Name = name;
        Assert(name == lf3.Name);
        String filter = "OFF==\"False\" AND FROZEN==\"False\"";
        lf3.FilterExpression = filter;
        Assert(filter == lf3.FilterExpression);

        // lfc[1] is the second nested filter of the root; it must have no children, both before
        // and after GenerateNested.
        LayerFilter lfRoot = lfc[1];
        LayerFilter lfParent = lfRoot.Parent;
        // A filter that has not been added to any collection has no parent.
        Assert(null == lf1.Parent);
        Assert(lf1.CompareTo(lf1));
        LayerFilterCollection lfcChild = lfRoot.NestedFilters;
        int iNofChilds = lfcChild.Count;
        Assert(iNofChilds == 0);

        lfRoot.GenerateNested();
        lfcChild = lfRoot.NestedFilters;
        iNofChilds = lfcChild.Count;
        Assert(iNofChilds == 0);

        using (Transaction pTransaction = db.TransactionManager.StartTransaction())
        {
          using (LayerTable pLT = (LayerTable)pTransaction.GetObject(db.LayerTableId, OpenMode.ForWrite, false))
          {
            // Display the Name of all layers.
            int i = 0;
            // i counts layers in table order: the first layer must fail lfRoot and the fifth must
            // pass, so these checks depend on the layers and filters the database already holds.
            foreach (ObjectId id in pLT)
            {
              using (LayerTableRecord pLTR = (LayerTableRecord)pTransaction.GetObject(id, OpenMode.ForRead))
              {
                WriteLine("{0} - {1}", pLTR.Name, lfRoot.Filter(pLTR));

                if (i == 0)
                  Assert(!lfRoot.Filter(pLTR));
                if (i == 4)
                  Assert(lfRoot.Filter(pLTR));
              }
              i++;
            }
          }
        }

        // A tree built with lf1 as both its root and its current filter reports lf1 for both.
        LayerFilterTree tree = new LayerFilterTree(lf1, lf1);
        Assert(tree.Current == lf1);
        Assert(tree.Root == lf1);

        // Adding lf1 and then removing it leaves lfc unchanged; lf2, lf3 and lf1 are then appended
        // in that order.
        lfc.Add(lf1);
        lfc.Remove(lf1);
        lfc.Add(lf2);
        lfc.Add(lf3);
        lfc.Add(lf1);
        // The tree is assigned back to db.LayerFilters so the database stores the changed
        // collection.
        db.LayerFilters = pFiltTree;
        for (int i = 0; i < lfc.Count; i++)
        {
          LayerFilter lf = lfc[i];
          // Prints the 1-based position, the name, and "can" or, through the "not" insert,
          // "cannot" be deleted.
          WriteLine("{0} - {1} (can{2} be deleted)", i + 1, lf.Name, lf.AllowDelete ? "" : "not");
        }
      }
      catch (System.Exception ex)
      {
        if (ex.InnerException != null)
        {
          WriteLine("InnerException.Message = " + ex.InnerException.Message);
        }
        WriteLine("ex.Message = " + ex.Message);
      }
    }

    /// <summary>
    /// Takes every second layer in table order (the second, fourth and so on, because coin starts
    /// false) and adds them as a layer group named "Layer Group" under the root filters. Exceptions
    /// from the filter part are caught and their messages printed.
    /// </summary>
    public static void CreateLayerGroup(Database db)
    {
      ObjectIdCollection layerIds = new ObjectIdCollection();

      using (Transaction trans = db.TransactionManager.StartTransaction())
      {
        LayerTable lytbl = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
        bool coin = false;
        foreach (ObjectId lytblid in lytbl)
        {
          LayerTableRecord lytblrcd = (LayerTableRecord)trans.GetObject(lytblid, OpenMode.ForRead);
          if (coin)
            layerIds.Add(lytblrcd.ObjectId);
          coin = !coin;
        }
      }

      TestCore.WriteLine("Layers available for group:");

      try
      {
        LayerFilterTree filts = db.LayerFilters;

        LayerFilterCollection root = filts.Root.NestedFilters;

        LayerGroup lGRoot = new LayerGroup();
        lGRoot.Name = "Layer Group";
        foreach (ObjectId id in layerIds)
        {
          lGRoot.LayerIds.Add(id);
        }

        // The group is appended to the root collection, and the tree is assigned back to the
        // database so the change is stored.
        root.Add(lGRoot);

        db.LayerFilters = filts;

        TestCore.WriteLine("LayerGroup created");

        for (int i = 0; i < root.Count; i++)
        {
          LayerFilter lf = root[i];
          WriteLine("{0} - {1} (can{2} be deleted)", i + 1, lf.Name, lf.AllowDelete ? "" : "not");
        }
      }
      catch (System.Exception ex)
      {
        if (ex.InnerException != null)
        {
          TestCore.WriteLine("InnerException.Message = " + ex.InnerException.Message);
        }
        TestCore.WriteLine("ex.Message = " + ex.Message);
      }

    }

    /// <summary>
    /// For each filter, prints its name, whether it can be deleted and its expression, then walks
    /// the parsed tree of AND terms and prints the constant and variable of each relational term.
    /// cnt tracks the loop position, so lfc[cnt] is the current filter, and after the increment it
    /// is the 1-based number that gets printed.
    /// </summary>
    private void PrintFilterExpression(LayerFilterCollection lfc)
    {
      int cnt = 0;

      foreach (LayerFilter lf1 in lfc)
      {

        LayerFilter lfRoot = lfc[cnt++];
        Assert(lfc.Contains(lfRoot));
        WriteLine("{0} - {1} (can{2} be deleted)", cnt, lf1.Name, lf1.AllowDelete ? "" : "not");
        WriteLine("FilterExpression - {0}", lf1.FilterExpression);

        AndExpression[] andexprs = lf1.GetFilterExpressionTree();
        // A null expression tree counts as zero AND terms, so nothing more is printed for that
        // filter.
        int andexprscnt = andexprs != null ? andexprs.Length : 0;

        for (int j = 0; j < andexprscnt; j++)
        {
          RelationalExpression[] rels = (andexprs[j]).GetRelationalExpressions();
          foreach (RelationalExpression re in rels)
          {
            WriteLine("    RelationalExpression Constant - {0}, Variable - {1}", re.Constant, re.Variable);
          }
        }
      }

    }

    /// <summary>
    /// Reads gp.dwg, prints its filters, runs CreateLayerFilters and CreateLayerGroup on it, builds
    /// a tree with lfc[2] as the current filter, and prints the layer table's extension dictionary.
    /// It then prints the filters of a new database for comparison.
    /// </summary>
    void LayerFilter_Test()
    {
      String filename = this.GetFileForRead("gp.dwg");
      using (Database pDatabase = this.CreateDatabase(false, true))
      {
        pDatabase.ReadDwgFile(filename, FileShare.Read, false, "");

        LayerFilterTree lfTree = pDatabase.LayerFilters;

        LayerFilterCollection lfc = pDatabase.LayerFilters.Root.NestedFilters;

        int nLayerFilters = lfc.Count;

        PrintFilterExpression(lfc);

        CreateLayerFilters(pDatabase);
        
        CreateLayerGroup(pDatabase);

        LayerFilterTree tree = new LayerFilterTree(lfTree.Root, lfc[2]);

        LayerStateManager lsm = pDatabase.LayerStateManager;

        using (Transaction pTransaction = pDatabase.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord pSS = (BlockTableRecord)pTransaction.GetObject(pDatabase.CurrentSpaceId, OpenMode.ForWrite))
          {
            using (LayerTable pLT = (LayerTable)pTransaction.GetObject(pDatabase.LayerTableId, OpenMode.ForWrite))
            {
              // The layer table's extension dictionary is printed in full by PrintDictionary, and
              // after that the type of each entry's object is printed.
              DBObject dbo = pTransaction.GetObject(pLT.ExtensionDictionary, OpenMode.ForRead);
              if (dbo is DBDictionary)
              {
                DBDictionary dbd = (DBDictionary)dbo;
                PrintDictionary(dbd, 0, pDatabase.TransactionManager);

                foreach (DBDictionaryEntry dbde in dbd)
                {
                  using (DBObject dbObj = pTransaction.GetObject(dbde.Value, OpenMode.ForRead))
                  {
                    WriteLine("Type - {0}", dbObj.GetType());
                  }
                }
              }
            }
          }
        }
      }

      WriteLine("------------------------------------------------------------------");
      WriteLine("New Database");

      using (Database pDatabase = this.CreateDatabase(true, true))
      {
        LayerFilterTree lfTree = pDatabase.LayerFilters;
        LayerFilterCollection lfc = pDatabase.LayerFilters.Root.NestedFilters;

        PrintFilterExpression(lfc);
      }
    }

    /// <summary>
    /// Walks the collection with its enumerator and prints each value with a 1-based counter; an
    /// empty collection prints nothing.
    /// </summary>
    public static void printIntegerCollection(IntegerCollection coll)
    {
      int cnt = 0;
      IntegerCollectionEnumerator it = coll.GetEnumerator();
      while (it.MoveNext())
      {
        int val = it.Current;
        TestCore.WriteLine("int {0} - {1}", ++cnt, val);
      }
    }

    void MoveGripPoints_PlineArc_Test(String fileForRead)
    {
    }

    /// <summary>
    /// Loads the GripPoints module, reads PlineArcs.dwg, and finds a polyline by handle. It checks
    /// the first five grip points, moves the selected grips by (100,0,0), and checks that grip 0
    /// moved by that vector. If the handle is not found, nothing else runs.
    /// </summary>
    void MoveOneGripPoint_Test()
    {
      SystemObjects.DynamicLinker.LoadApp("GripPoints", false, false);

      String filename = this.GetFileForRead("PlineArcs.dwg");

      using (Database pDatabase = this.CreateDatabase(false, false))
      {
        using (Transaction pTransaction = pDatabase.TransactionManager.StartTransaction())
        {
          pDatabase.ReadDwgFile(filename, FileShare.ReadWrite, false, "");

          ObjectId plid;
          if (pDatabase.TryGetObjectId(new Handle(427), out plid))
          {
            using (Teigha.DatabaseServices.Polyline pline = (Teigha.DatabaseServices.Polyline)pTransaction.GetObject(plid, OpenMode.ForWrite))
            {
              Point3dCollection gripPoints = new Point3dCollection();
              IntegerCollection curveSelGripPoints = new IntegerCollection();
              IntegerCollection stretchSelGripPoints = new IntegerCollection();
              // GetGripPoints fills all three collections; both integer collections are printed
              // before index 0 is added to curveSelGripPoints, so grip 0 is one of the grips
              // moved.
              pline.GetGripPoints(gripPoints, curveSelGripPoints, stretchSelGripPoints);

              TestCore.WriteLine("Point3dCollection");
              TestModelers.printPoint3dCollection(gripPoints);
              TestCore.WriteLine("IntegerCollection");
              printIntegerCollection(curveSelGripPoints);
              TestCore.WriteLine("IntegerCollection");
              printIntegerCollection(stretchSelGripPoints);

              curveSelGripPoints.Add(0);

              // After truncation to integers, the expected grips are (10,11), (13,11), (15,11),
              // (18,12) and (19,14).
              Assert(10 == (int)gripPoints[0].X);
              Assert(13 == (int)gripPoints[1].X);
              Assert(15 == (int)gripPoints[2].X);
              Assert(18 == (int)gripPoints[3].X);
              Assert(19 == (int)gripPoints[4].X);
              Assert(11 == (int)gripPoints[0].Y);
              Assert(11 == (int)gripPoints[1].Y);
              Assert(11 == (int)gripPoints[2].Y);
              Assert(12 == (int)gripPoints[3].Y);
              Assert(14 == (int)gripPoints[4].Y);

              TestCore.WriteLine("GetBulgeAt(1) = {0}", pline.GetBulgeAt(1));

              Teigha.Geometry.Vector3d vec = new Teigha.Geometry.Vector3d(100.0, 0.0, 0.0);

              // Only the grips whose indices are in curveSelGripPoints are moved, and each moves
              // by vec.
              pline.MoveGripPointsAt(curveSelGripPoints, vec);

              Point3dCollection gripPoints1 = new Point3dCollection();
              pline.GetGripPoints(gripPoints1, curveSelGripPoints, stretchSelGripPoints);
              TestCore.WriteLine("Point3dCollection");
              TestModelers.printPoint3dCollection(gripPoints1);
              TestCore.WriteLine("IntegerCollection");
              printIntegerCollection(curveSelGripPoints);
              TestCore.WriteLine("IntegerCollection");
              printIntegerCollection(stretchSelGripPoints);

              int cnt = gripPoints1.Count;
              // Grip 0 must equal its old position plus vec, so its x goes from 10.x to 110.x,
              // which truncates to 110.
              Assert(gripPoints1[0] == gripPoints[0] + vec);
              Assert(110 == (int)gripPoints1[0].X);
              TestCore.WriteLine("GetBulgeAt(1) = {0}", pline.GetBulgeAt(1));
            }
          }
        }
      }
    }
  }
}
