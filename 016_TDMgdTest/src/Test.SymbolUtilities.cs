/*
 * Exercises drawing-database and geometry APIs through test methods of the partial Test class.
 * Each method builds or reads a database, calls one library service and checks the outcome with
 * Assert, by exact value, error status or whether an exception is raised. The symbol-name tests
 * call SymbolUtilityServices directly. The Wblock test depends on FillDb to put two lines into the
 * current space and on GetIds to collect their ids. The grip-point, printer and
 * polyline-intersection tests load a runtime module before the calls that need it, and the
 * grip-point and printer tests unload it again at the end.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.LayerManager;


namespace TD_MgdTest
{
  //*********************************************************

  partial class Test : TestCore
  {

    #region SUP_5950

    /// <summary>
    /// Asks a line entity for its grip points once the GripPoints module is loaded; the test passes
    /// if GetGripPoints completes without throwing, since the returned collections are not
    /// inspected.
    /// </summary>
    private void Ent_GetGripPoints_200_Test()
    {
      DynamicLinker loader = Teigha.Runtime.SystemObjects.DynamicLinker;

      // The module must be loaded before GetGripPoints is called, and it stays loaded until the
      // matching UnloadModule at the end of the method.
      loader.LoadModule("GripPoints", false, false);

      Database db = CreateDatabase(true, true);


      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        using (var btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {

          using (Line ln = new Line())
          {

            // The line is appended to the current space before its points are set, so it is
            // database-resident when its grips are requested.
            btr.AppendEntity(ln);

            ln.StartPoint = new Point3d(0.0, 0.0, 0.0);
            ln.EndPoint = new Point3d(10.0, 10.0, 10.0);

            Point3dCollection pointCollection = new Point3dCollection();
            // Both integer collections are out-parameters that GetGripPoints fills alongside the
            // point collection; they start empty.
            IntegerCollection gripAppInt1 = new IntegerCollection();
            IntegerCollection gripAppInt2 = new IntegerCollection();

            ln.GetGripPoints(pointCollection, gripAppInt1, gripAppInt2);
          }
        }

        tr.Commit();
      }
      loader.UnloadModule("GripPoints", false);
    }


    /// <summary>
    /// Writes two entities from one database into another with an explicit base point and checks
    /// that the target database adopts that point as its insertion base.
    /// </summary>
    private void DB_WblockIngoreBasepoint_166()
    {
        const bool buildDefaultDrawing = true;
        Database db1 = CreateDatabase(buildDefaultDrawing, buildDefaultDrawing);
        Database db2 = CreateDatabase(buildDefaultDrawing, buildDefaultDrawing);

        // FillDb adds two lines, so GetIds yields at least the two ids that objIds[0] and
        // objIds[1] read below.
        FillDb(db1);
        ObjectIdCollection objIds = GetIds(db1);
        Point3d basePoint = new Point3d(150, -36, 10);

        using (Transaction tr_db1 = db1.TransactionManager.StartTransaction())
        {
          using (Transaction tr_db2 = db2.TransactionManager.StartTransaction())
          {
            ObjectIdCollection objIdsForWBlock = new ObjectIdCollection();
            objIdsForWBlock.Add(objIds[0]);
            objIdsForWBlock.Add(objIds[1]);
            // MangleName decides how records whose names clash in db2 are renamed during the copy;
            // basePoint (150, -36, 10) is what the assertion later expects in db2.Insbase.
            db1.Wblock(db2, objIdsForWBlock, basePoint, DuplicateRecordCloning.MangleName);

            tr_db2.Commit();
          }
          tr_db1.Commit();
        }

        // Checked after both transactions commit, so the value read is the one Wblock left in db2.
        Assert(db2.Insbase == basePoint);
    }

    /// <summary>
    /// Appends two lines to the current space of db: line i runs from (i, i, i) to (10+i, 10+i,
    /// 10+i), giving (0,0,0)-(10,10,10) and (1,1,1)-(11,11,11).
    /// </summary>
    private void FillDb(Database db)
    {
      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        // Collects the created lines, but nothing reads the list after the loop.
        List<Entity> objListForW = new List<Entity>();

        using (var modelSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {

          for (int i = 0; i < 2; i++)
          {
            Line line = new Line();
            objListForW.Add(line);

            // Each line is appended before its points are assigned, the same order used in the
            // grip-point test.
            modelSpace.AppendEntity(line);
            line.StartPoint = new Point3d(i, i, i);
            line.EndPoint = new Point3d(10 + i, 10 + i, 10 + i);
          }
          tr.Commit();
        }
      }
    }


    /// <summary>
    /// Returns the ids of every entity in the current space of db, in the order the block record
    /// enumerates them, using a read-only open.
    /// </summary>
    private ObjectIdCollection GetIds(Database db)
    {
      ObjectIdCollection objIds = new ObjectIdCollection();

      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        using (var modelSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead))
        {
          // Enumerating a BlockTableRecord yields the ObjectId of each entity it owns.
          foreach (ObjectId entityId in modelSpace)
          {
            objIds.Add(entityId);
          }
        }

        tr.Commit();
      }

      return objIds;
    }

    //===========================  SymbolUtilityServices
    // Checked 2018_07_02 
    private void SymbolUtilityServices_185_ValidatePreExtendedSymbolName()
    {
        // The first try block checks that "sym" passes validation with extended names off; any
        // exception there fails the test.
        string symbolName = "sym";
        bool allowExtended = false;
        try
        {
            SymbolUtilityServices.ValidatePreExtendedSymbolName(symbolName, allowExtended);
        }
        catch (System.Exception)
        {
            Assert(false, "Exception in SymbolUtilityServices.ValidatePreExtendedSymbolName symbolName  =", symbolName);
        }
        // allowExtended is importent
        SymbolUtilityServices.ValidatePreExtendedSymbolName(symbolName, allowExtended);
        try
        {
            // An empty name must be rejected: reaching the Assert means no exception was raised,
            // which fails the test, while the empty catch is the passing path.
            symbolName = "";
            SymbolUtilityServices.ValidatePreExtendedSymbolName(symbolName, allowExtended);
            Assert(false, "No Exception in SymbolUtilityServices.ValidatePreExtendedSymbolName symbolName  =", symbolName);
        }
        catch (System.Exception)
        {
        }

        try
        {
          allowExtended = true;
          // A name made of punctuation must be rejected even with extended names allowed.
          symbolName = "^&$#^$^#>>?ASFDKO";
          SymbolUtilityServices.ValidatePreExtendedSymbolName(symbolName, allowExtended);
          Assert(false, "No Exception in SymbolUtilityServices.ValidatePreExtendedSymbolName symbolName =", symbolName);
        }
        catch (System.Exception)
        {
        }

    }
    /// <summary>
    /// Mirrors the pre-extended test above for ValidateSymbolName: "sym" must pass, and both the
    /// empty name and the punctuation name must throw.
    /// </summary>
    private void SymbolUtilityServices_185_ValidateSymbolName()
    {
        string symbolName = "sym";
        bool allowExtended = false;
        try
        {
            symbolName = "sym";

            SymbolUtilityServices.ValidateSymbolName(symbolName, false);
        }
        catch (System.Exception)
        {
            Assert(false, "Exception in SymbolUtilityServices.ValidateSymbolName symbolName", symbolName);
        }
        // allowExtended is importent
        SymbolUtilityServices.ValidateSymbolName(symbolName, allowExtended);
        try
        {
            symbolName = "";
            SymbolUtilityServices.ValidateSymbolName(symbolName, allowExtended);
            Assert(false, "No Exception in SymbolUtilityServices.ValidateSymbolName symbolName", symbolName);
        }
        catch (System.Exception)
        {
        }

        try
        {
            allowExtended = true;
          symbolName = "^&$#^$^#>>?ASFDKO";
          SymbolUtilityServices.ValidateSymbolName(symbolName, allowExtended);
          Assert(false, "No Exception in SymbolUtilityServices.ValidateSymbolName symbolName =", symbolName);
        }
        catch (System.Exception)
        {
        }

    }
    // Checked 2018_07_02 
    private void SymbolUtilityServices_185_RepairSymbolName()
    {
        // Checks that RepairSymbolName returns a non-empty name for a plain name and that,
        // whenever repairing a bad name gives a non-empty result, repeating the same call again
        // gives a non-empty result.
        List<string> badNames = new List<string>();
        string result = SymbolUtilityServices.RepairSymbolName("NormalName", false);
        Assert(!string.IsNullOrEmpty(result));

        badNames.Add("*******");
        badNames.Add("*D");
        // Entries with \U+ sequences are written as literal backslash text, because the doubled
        // backslash keeps C# from treating them as escapes.
        badNames.Add("Qualenix Layer \\U+2170");
        badNames.Add("\\U+2161\\U+2163\\U+2164\\U+2170\\U+2172");
        badNames.Add("\\U+ff2d\\U+ff33\\U+0020\\U+ff30\\U+30b4\\U+30b7\\U+30c3\\U+30af");

        foreach (string badName in badNames)
        {
            result = SymbolUtilityServices.RepairSymbolName(badName, false);
            // An empty repair result is accepted without further checks; only a non-empty result
            // triggers the second call and its assertion.
            if (!String.IsNullOrEmpty(result))
            {
                result = SymbolUtilityServices.RepairSymbolName(badName, false);
                Assert(!string.IsNullOrEmpty(result));

            }
        }
    }
    /// <summary>
    /// Same procedure and inputs as the RepairSymbolName test, applied to
    /// RepairPreExtendedSymbolName.
    /// </summary>
    private void SymbolUtilityServices_185_RepairPreExtendedSymbolName()
    {
        List<string> badNames = new List<string>();
        string result = SymbolUtilityServices.RepairPreExtendedSymbolName("NormalName", false);
        Assert(!string.IsNullOrEmpty(result));

        badNames.Add("*******");
        badNames.Add("*D");
        badNames.Add("Qualenix Layer \\U+2170");
        badNames.Add("\\U+2161\\U+2163\\U+2164\\U+2170\\U+2172");
        badNames.Add("\\U+ff2d\\U+ff33\\U+0020\\U+ff30\\U+30b4\\U+30b7\\U+30c3\\U+30af");

        foreach (string badName in badNames)
        {
            result = SymbolUtilityServices.RepairPreExtendedSymbolName(badName, false);
            if (!String.IsNullOrEmpty(result))
            {
                result = SymbolUtilityServices.RepairPreExtendedSymbolName(badName, false);
                Assert(!string.IsNullOrEmpty(result));

            }
        }

    }


    // Checked 2018_07_02 
    private void SymbolUtilityServices_185_GetMaxSymbolNameLength()
    {
      // Only allowExtended changes the limit: with it true the result is 255 for either value of
      // isDefaultListBox, and with it false the result is 31 for either value.
      bool isDefaultListBox = true;
      bool allowExtended = true;
      Assert(SymbolUtilityServices.GetMaxSymbolNameLength(isDefaultListBox, allowExtended) == 255);

      isDefaultListBox = false;
      Assert(SymbolUtilityServices.GetMaxSymbolNameLength(isDefaultListBox, allowExtended) == 255);

      isDefaultListBox = true;
      allowExtended = false;
      Assert(SymbolUtilityServices.GetMaxSymbolNameLength(isDefaultListBox, allowExtended) == 31);

      isDefaultListBox = false;
      Assert(SymbolUtilityServices.GetMaxSymbolNameLength(isDefaultListBox, allowExtended) == 31);
    }
    // Checked 2018_07_02 
    private void SymbolUtilityServices_185_GetPathNameFromSymbolName()
    {
      // Expected rule: a name whose extension appears in the semicolon list is returned unchanged;
      // otherwise "." plus the first non-blank extension is appended.
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala.DWG", "DXF;DWG"), "lalala.DWG") == 0);
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala.DFX", "DFX;DWG"), "lalala.DFX") == 0);
      // "lalala." has no listed extension, so ".DXF" is appended and the dot doubles:
      // "lalala..DXF".
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala.", "DXF;DWG"), "lalala..DXF") == 0);
      // An empty symbol name yields an empty path whatever the extension list holds.
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("", "DXF;DWG"), "") == 0);
      // The first listed extension wins: with "DWG;DXF" the result is "lalala.DWG", not ".DXF".
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala", "DWG;DXF"), "lalala.DWG") == 0);
      // A "*" entry is appended as is, giving "lalala.*".
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala", "*"), "lalala.*") == 0);
      // An empty list, or one holding only blanks between separators as on the next line, yields
      // an empty path.
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala", ""), "") == 0);
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala", "  ;  ;  ;"), "") == 0);
      // Blank entries are skipped, and the first real one, DXF, is used.
      Assert(String.Compare(SymbolUtilityServices.GetPathNameFromSymbolName("lalala", "DXF;  ;  ;DWG"), "lalala.DXF") == 0);
      return;
    }
    // Checked 2018_07_03 
    private void SymbolUtilityServices_185_GetInsertPathNameFromBlockName()
    {
      // Names that already end in .DWG or .dxf are returned unchanged, the case of the extension
      // included; any other name gets ".DWG" appended, so "lalala.EXE" becomes "lalala.EXE.DWG".
      Assert(String.Compare(SymbolUtilityServices.GetInsertPathNameFromBlockName("lalala.DWG"), "lalala.DWG") == 0);
      Assert(String.Compare(SymbolUtilityServices.GetInsertPathNameFromBlockName("lalala.dxf"), "lalala.dxf") == 0);
      Assert(String.Compare(SymbolUtilityServices.GetInsertPathNameFromBlockName("lalala.EXE"), "lalala.EXE.DWG") == 0);
      Assert(String.Compare(SymbolUtilityServices.GetInsertPathNameFromBlockName("lalala"), "lalala.DWG") == 0);
      // A trailing dot is not treated as an extension, so the result has two dots: "lalala..DWG".
      Assert(String.Compare(SymbolUtilityServices.GetInsertPathNameFromBlockName("lalala."), "lalala..DWG") == 0);
      Assert(String.Compare(SymbolUtilityServices.GetInsertPathNameFromBlockName("lalala.*"), "lalala.*.DWG") == 0);
    }
    // Checked 2018_07_03 
    private void SymbolUtilityServices_185_IsCompatibilityMode()
    {
      Database db = CreateDatabase(true, true);
      // if AllowExtendedNames == true then database work unlimited symbol names
      // if AllowExtendedNames == false then database default mode
      //so, special name can't be set
      Assert(SymbolUtilityServices.IsCompatibilityMode(db) == true);
      // Turning AllowExtendedNames off must flip the reported mode to false, which ties
      // IsCompatibilityMode directly to this property.
      db.AllowExtendedNames = false;
      Assert(SymbolUtilityServices.IsCompatibilityMode(db) == false);

      try
      {
        // A null database must raise an exception; returning normally reaches the failing Assert.
        SymbolUtilityServices.IsCompatibilityMode(null);
        Assert(false, "No Exception in SymbolUtilityServices.IsCompatibilityMode");
      }
      catch (System.Exception)
      {
      }
    }
    // Checked 2018_07_03 
    private void SymbolUtilityServices_185_IsBlockLayoutName()
    {
      // Empty and null names are not layout block names, while the paper-space block name counts
      // both bare and with a numeric suffix such as "10" or "0".
      Assert(SymbolUtilityServices.IsBlockLayoutName("") == false);
      Assert(SymbolUtilityServices.IsBlockLayoutName(null) == false);
      Assert(SymbolUtilityServices.IsBlockLayoutName(SymbolUtilityServices.BlockPaperSpaceName + "10") == true);
      Assert(SymbolUtilityServices.IsBlockLayoutName(SymbolUtilityServices.BlockPaperSpaceName + "0") == true);
      Assert(SymbolUtilityServices.IsBlockLayoutName(SymbolUtilityServices.BlockPaperSpaceName) == true);
    }
    // Checked 2018_07_03 
    private void SymbolUtilityServices_185_MakeDependentName()
    {
      // MakeDependentName always joins its two parts with "|", even when either part or both are
      // empty: ("t.dwg", "ok") gives "t.dwg|ok", ("", "") gives "|".
      Assert(String.Compare("|", SymbolUtilityServices.MakeDependentName("", "")) == 0);
      Assert(String.Compare("t.dwg|", SymbolUtilityServices.MakeDependentName("t.dwg", "")) == 0);
      Assert(String.Compare("t.dwg|ok", SymbolUtilityServices.MakeDependentName("t.dwg", "ok")) == 0);
      Assert(String.Compare("|ok", SymbolUtilityServices.MakeDependentName("", "ok")) == 0);
    }
    // Checked 2018_07_03 
    private void SymbolUtilityServices_185_ValidateCompatibleSymbolName()
    {
      // The three flag arguments are passed positionally here; the cases below show how each
      // combination changes the returned ErrorStatus.
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName("", false, false, false) == ErrorStatus.InvalidInput);
      // A name containing "^" and "*" is rejected with InvalidInput for these flags, while plain
      // "sym" is accepted.
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName("sym^*", false, true, false) == ErrorStatus.InvalidInput);
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName("sym", false, true, true) == ErrorStatus.OK);

      //  Unlimited symbols are only alownece for extended mode
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName("sym_sym_sym_sym_sym_sym_sym_sym_sym", true, false, false) == ErrorStatus.NameTooLong);
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName("sym_sym_sym_sym_sym_sym_sym_sym_sym", true, false, true) == ErrorStatus.OK);

      // The reserved model-space and paper-space block names are rejected with InvalidInput even
      // when the last flag is true.
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName(SymbolUtilityServices.BlockModelSpaceName, true, false, true) == ErrorStatus.InvalidInput);
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName(SymbolUtilityServices.BlockPaperSpaceName, false, true, true) == ErrorStatus.InvalidInput);

      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName("sym", true, true, false) == ErrorStatus.OK);
      Assert(SymbolUtilityServices.ValidateCompatibleSymbolName("sym", true, true, true) == ErrorStatus.OK);

    }
    // Checked 2018_07_03 
    private void SymbolUtilityServices_185_PreValidateSymbolName()
    {
      // Null and empty input both come back as an empty string, whichever flag is passed.
      Assert(SymbolUtilityServices.PreValidateSymbolName("", false) == "");
      Assert(SymbolUtilityServices.PreValidateSymbolName("", true) == "");
      Assert(SymbolUtilityServices.PreValidateSymbolName(null, false) == "");
      Assert(SymbolUtilityServices.PreValidateSymbolName(null, true) == "");
      // With the flag false the name is upper-cased; with it true the case is kept.
      Assert(SymbolUtilityServices.PreValidateSymbolName("qwerty", false) == "QWERTY");
      Assert(SymbolUtilityServices.PreValidateSymbolName("qwerty", true) == "qwerty");
      Assert(SymbolUtilityServices.PreValidateSymbolName("QWERTY", false) == "QWERTY");
      Assert(SymbolUtilityServices.PreValidateSymbolName("QWERTY", true) == "QWERTY");
      // Leading and trailing spaces are trimmed in both modes: " QWeRTY " becomes "QWERTY" or
      // "QWeRTY".
      Assert(SymbolUtilityServices.PreValidateSymbolName(" QWeRTY ", false) == "QWERTY");
      Assert(SymbolUtilityServices.PreValidateSymbolName(" QWeRTY ", true) == "QWeRTY");
    }







    #endregion SUP_5950

    #region SUP_1874

    /// <summary>
    /// Checks that at least one real plot device is available: after RefreshLists the device list
    /// must be neither empty nor the single entry "None", otherwise an exception is thrown.
    /// </summary>
    private void GetListPrinters_SUP_1874()
    {
      DynamicLinker loader = Teigha.Runtime.SystemObjects.DynamicLinker;

      // PlotSettingsValidator.Current is used only after this module is loaded; the module is
      // unloaded at the end of the method.
      loader.LoadModule("PlotSettingsValidator", false, false);

      Database db = new Database(true, true);

      using (db.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord msRecord = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead))
        {
          using (Layout layout = (Layout)msRecord.LayoutId.GetObject(OpenMode.ForWrite))
          {
            // A Layout is a PlotSettings, so the layout of the current space is passed directly to
            // the validator.
            PlotSettings plotSettings = layout;

            PlotSettingsValidator psv = PlotSettingsValidator.Current;
            // RefreshLists fills the validator's device list for these settings and must run
            // before GetPlotDeviceList.
            psv.RefreshLists(plotSettings);

            // if db no containt any printers this list contain one item - "None"

            StringCollection deviceList = psv.GetPlotDeviceList();
            // A list of more than one entry passes at once; only a single entry equal to "None" or
            // an empty list throws.
            if (1 == deviceList.Count)
            {
              if ("None" == deviceList[0])
              {
                throw (new System.Exception());
              }
            }
            else if (0 == deviceList.Count)
            {
              throw (new System.Exception());
            }
          }
        }
      }

      loader.UnloadModule("PlotSettingsValidator", false);
    }

    #endregion SUP_1874



    #region SUP_12705

    /// <summary>
    /// Sets the UCS of the current viewport to an orthographic view, then gives that view a
    /// world-UCS base origin of (1, 2, 3) and reads both settings back from the database.
    /// </summary>
    private void SetWorldUcsBaseOrigin_Core_12705()
    {
      Database db = new Database(true, true);
      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        OrthographicView view = OrthographicView.LeftView; // you may chose here any valid value from enum OrthographicView
        Point3d origin = new Point3d(1, 2, 3);

        using (AbstractViewTableRecord curView = (AbstractViewTableRecord)db.CurrentViewportTableRecordId.GetObject(OpenMode.ForWrite))
        {
          // SetUcs on the viewport record is expected to set db.UcsOrthographic to the same view,
          // which the first assertion checks.
          curView.SetUcs(view);
          tr.Commit();
        }
        // The origin is stored under db.UcsOrthographic rather than under view directly, so this
        // line also depends on SetUcs having updated that property.
        db.SetWorldUcsBaseOrigin(origin, db.UcsOrthographic);
        Assert(view == db.UcsOrthographic);
        // Reading with the same orthographic view must return exactly the origin that was stored.
        Assert(origin == db.WorldUcsBaseOrigin(db.UcsOrthographic));
      }
    }

    #endregion SUP_12705


    #region  common

    // Checked ExEntityIntersection
    // So, intersections points seems to be not unique
    private void IntersectWith_Test(string fileForRead)
    {
      string fileToRead = GetFileForRead("A2b.dwg", "*.dwg");

      // The database is created without a default drawing because ReadDwgFile loads the whole
      // drawing into it.
      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(fileToRead, FileShare.Read, false, "");

        Teigha.DatabaseServices.TransactionManager tm = db.TransactionManager;
        using (Transaction tr = tm.StartTransaction())
        {
          using (Teigha.DatabaseServices.BlockTable bt = (Teigha.DatabaseServices.BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using (Teigha.DatabaseServices.BlockTableRecord modelSpace = (Teigha.DatabaseServices.BlockTableRecord)tm.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
            {
              // find lines and set them to lineEntity or lineExEnt
              Handle lineEntHandle = new Handle(1918);
              // Only entities whose handles match these two values are copied; any other
              // model-space entity is skipped.
              Handle lineExEntHandle = new Handle(1919);
              

              Line3d lineEnt = new Line3d();
              Line3d lineExEnt = new Line3d();

              foreach (ObjectId id in modelSpace)
              {

                if (id.Handle == lineEntHandle)
                {
                  using (Entity entity = (Entity)tm.GetObject(id, OpenMode.ForWrite))
                  {
                    Assert(entity is Line);

                    Line line = (Line)entity;
                    Point3d st = line.StartPoint;
                    Point3d ed = line.EndPoint;

                    // Set overwrites the Line3d in place with the line's endpoints, so lineEnt
                    // ends up holding the last matching line.
                    lineEnt.Set(st, ed);
                  }
                }
                if (id.Handle == lineExEntHandle)
                {
                  using (Entity entity = (Entity)tm.GetObject(id, OpenMode.ForWrite))
                  {
                    Assert(entity is Line);

                    Line line = (Line)entity;
                    Point3d st = line.StartPoint;
                    Point3d ed = line.EndPoint;

                    lineExEnt.Set(st, ed);
                  }
                }
              }

              // These values are far larger than the library defaults, so points this close are
              // treated as equal when intersections are computed.
              Tolerance tol = new Tolerance(0.6, 0.5);

              Point3d[] intersections = lineEnt.IntersectWith(lineExEnt, tol);

              // Only a non-null result is required; the points are printed rather than compared
              // with expected values.
              Assert(intersections != null);

              foreach (Point3d pt in intersections)
              {
                PrintAllProps(pt, true);
              }
            }
          }


          tr.Commit();
        }
      }
    }

    /// <summary>
    /// Checks Line3d intersections on hand-made cases, then intersects a polyline read from a
    /// drawing with a polyline built in memory and expects exactly three points.
    /// </summary>
    private  void IntersectWith_Test2()
    {
      Point3d p1 = new Point3d(0, 0, 0);
      Point3d p2 = new Point3d(3, 3, 0);

      Point3d p5 = new Point3d(0, 6, 0);
      Point3d p6 = new Point3d(6, 0, 0);

      Line3d line1 = new Line3d(p1, p2);
      Line3d line2 = new Line3d(p5, p6);

      // Both lines pass through (3, 3, 0): line1 follows x = y and line2 follows x + y = 6, so the
      // single result must equal that point.
      Point3d[] intersections = line1.IntersectWith(line2);
      Assert(new Point3d(3, 3, 0).Equals(intersections[0]));

      Point3d p3 = new Point3d(0, 0, 0);
      Point3d p4 = new Point3d(3, 3, 0);

      Point3d pL1 = new Point3d(0, 0, 1);
      Point3d pL2 = new Point3d(0, 3, 1);

      Line3d line3 = new Line3d(p3, p4);
      Line3d line4 = new Line3d(pL1, pL2);

      // line3 lies in the plane z = 0 and line4 in z = 1, so they never meet and the result must
      // be null rather than an empty array.
      Point3d[] intersections2 = line3.IntersectWith(line4);
      Assert(intersections2 == null);


      // EmbsStrokerMgd.cs Test1()

      Point3d p7 = new Point3d(0, 0, 0);
      Point3d p8 = new Point3d(3, 3, 0);

      Point3d p9 = new Point3d(0, 3, 0);
      Point3d p10 = new Point3d(3, 3, 0);

      Line3d line5 = new Line3d(p7, p8);
      Line3d line6 = new Line3d(p9, p10);

      // line5 follows x = y and line6 follows y = 3, so they meet at (3, 3, 0), the point both
      // share; only a non-empty result is asserted.
      Point3d[] intersections3 = line5.IntersectWith(line6);
      Assert(intersections3.Length != 0);

      string fileToRead = GetFileForRead("netclassic-41.dwg", "*.dwg");
      // The handle string is parsed as hexadecimal, matching how handles are written in text form.
      Handle polylineHandle = new Handle(Convert.ToInt64("856", 16));

      DynamicLinker loader = Teigha.Runtime.SystemObjects.DynamicLinker;
      // Polyline-to-polyline IntersectWith below is called after this module is loaded.
      loader.LoadModule("ExEntityIntersection", false, false);

      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(fileToRead, FileShare.Read, false, "");
        // GetObjectId turns the handle into an id without creating a new object; the id is opened
        // under the transaction below.
        ObjectId polylineId = db.GetObjectId(false, polylineHandle, 0);

        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (Polyline sourcePolyline = tr.GetObject(polylineId, OpenMode.ForRead) as Polyline)
          {
            using (Polyline referencePolyline = new Polyline())
            {
              referencePolyline.AddVertexAt(0, new Point2d(30, 60), 0.0, 0, 0);
              referencePolyline.AddVertexAt(1, new Point2d(19, 49), 0.0, 0, 0);
              referencePolyline.AddVertexAt(2, new Point2d(35, 60), 0.0, 0, 0);
              referencePolyline.AddVertexAt(3, new Point2d(20, 20), 0.0, 0, 0);
              referencePolyline.AddVertexAt(4, new Point2d(25, 25), 0.0, 0, 0);
              // Inserting a second vertex at index 4 shifts (25, 25) to index 5, so the final
              // order is (30,60), (19,49), (35,60), (20,20), (17,36), (25,25); zero bulge keeps
              // every segment straight.
              referencePolyline.AddVertexAt(4, new Point2d(17, 36), 0.0, 0, 0);

              using (Point3dCollection points = new Point3dCollection())
              {
                // OnBothOperands counts only points that lie on both polylines as drawn, without
                // extending either one; the reference polyline is never added to the database, so
                // the call works on it as it exists in memory.
                sourcePolyline.IntersectWith(referencePolyline, Intersect.OnBothOperands, points, IntPtr.Zero, IntPtr.Zero);

                List<Point3d> keepList = new List<Point3d>();
                int pointsCount = points.Count;
                // The expected count of 3 depends on the fixed drawing and on the vertex order
                // above; changing either changes this number.
                Assert(pointsCount == 3);

                foreach (Point3d p in points)
                {
                  keepList.Add(p);
                  // Each point is logged so the actual coordinates can be compared when the count
                  // check fails.
                  WriteToLog(p.ToString() + " ");
                }
              }
            }
          }

          tr.Commit();
        }
      }
    }


    #endregion

  }

}
