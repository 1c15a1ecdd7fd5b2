/*
 * Regression checks against the Teigha .NET database API for 2D polylines, 3D extents,
 * transactions and section objects. Each test either builds a database with CreateDatabase or
 * reads the sample Polylines2d.dwg. It then opens entities through a transaction, queries or edits
 * them, checks results with Assert and logs values with WriteLine. The polyline tests look up the
 * same handles (98 through 144) in that sample file. The section test writes a drawing with SaveAs
 * and then reads it back, so it temporarily changes the shared TestAux.isDeleteSaveFiles flag and
 * restores it between the two steps.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace TD_MgdTest
{
  partial class TestRegression : TestCore
  {
    /// <summary>
    /// Checks GetParameterAtPoint in three settings: an empty polyline that belongs to no database,
    /// a database-resident polyline with one vertex, and the polylines stored in Polylines2d.dwg.
    /// In the first two cases the call may return a value, which is only logged, or throw, in which
    /// case the message must be "eInvalidInput".
    /// </summary>
    private void Polyline2D_GetParameterAtPoint_10842()
    {
      // This polyline has no vertices and no owner, so it has no segment that the origin could be
      // matched against.
      using (Polyline2d POLY = new Polyline2d())
      {
        try
        {
          WriteLine("GetParameterAtPoint(0) {0}", POLY.GetParameterAtPoint(Point3d.Origin));
        }
        catch (Exception e)
        {
          Assert(e.Message == "eInvalidInput");
        }
      }

      using (Database database = CreateDatabase(true, true))
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)(database.CurrentSpaceId.GetObject(OpenMode.ForWrite)))
        using (Polyline2d POLY = new Polyline2d())
        {
          // The polyline is appended to the current space and registered with the transaction
          // before its vertex is added, so it is database-resident when AppendVertex runs.
          btr.AppendEntity(POLY);
          transaction.AddNewlyCreatedDBObject(POLY, true);

          // The bulge of 1.0 would make a semicircular arc, because bulge is the tangent of a
          // quarter of the arc angle. With only this one vertex, though, the polyline still has no
          // segment.
          Vertex2d vtx = new Vertex2d(new Point3d(1.0, 1.0, 1.0), 1.0, 0.0, 0.0, 0.0);
          POLY.AppendVertex(vtx);

          try
          {
            WriteLine("GetParameterAtPoint(0) {0}", POLY.GetParameterAtPoint(Point3d.Origin));
          }
          catch (Exception e)
          {
            Assert(e.Message == "eInvalidInput");
          }

          // The vertex is not in a using block, so it is disposed here by hand. The polyline
          // itself is disposed when its using block ends.
          vtx.Dispose();
        }

        transaction.Commit();
      }

      using (Database database = CreateDatabase(false, true))
      {
        string path = GetFileForRead("Polylines2d.dwg", "*.dwg");
        // Opens the file for shared reading, with no code-page conversion and an empty password.
        database.ReadDwgFile(path, FileOpenMode.OpenForReadAndReadShare, false, "");

        // Each call names a polyline by its handle and passes two points. The separator line
        // splits the first call from the others in the log.
        Polyline2D_GetParameterAtPoint(database, new Handle(98), new Point3d(4.0, 10.0, 1.0), new Point3d(14.0, 10.0, 2.0));
        WriteLine("-----------------------------------------------------------------------------------------------------");
        // The first point of each call has the X value that Polyline2d_GetPointAtParameter_Test
        // expects at parameter 2.2 or 1.2. For handle 98, for example, 5.36655351021 appears in
        // both tests.
        Polyline2D_GetParameterAtPoint(database, new Handle(98), new Point3d(5.36655351021, 9.79418075895763, 0.0), new Point3d(4.0, 10.0, 0.0));
        Polyline2D_GetParameterAtPoint(database, new Handle(105), new Point3d(4.07266088406376, 33.6986892561451, 0.0), new Point3d(3.0, 34.0, 0.0));
        Polyline2D_GetParameterAtPoint(database, new Handle(111), new Point3d(15.36655351021, 9.79418075895763, 0.0), new Point3d(20.0, 12.0, 0.0));
        Polyline2D_GetParameterAtPoint(database, new Handle(118), new Point3d(13.0, 34.0, 0.0), new Point3d(21.0104145323633, 39.9402419397332, 0.0));
        Polyline2D_GetParameterAtPoint(database, new Handle(124), new Point3d(25.36655351021, 9.79418075895763, 0.0), new Point3d(24.0, 10.0, 0.0));
        Polyline2D_GetParameterAtPoint(database, new Handle(131), new Point3d(27.9851637645827, 40.0456612374975, 0.0), new Point3d(28.0, 42.0, 0.0));
        Polyline2D_GetParameterAtPoint(database, new Handle(137), new Point3d(39.7941807589576, 10.63344648979, 0.0), new Point3d(40.0, 12.0, 0.0));
        Polyline2D_GetParameterAtPoint(database, new Handle(144), new Point3d(41.0104145323633, 39.9402419397332, 0.0), new Point3d(38.0, 42.0, 0.0));
      }
    }

    /// <summary>
    /// Runs the 3D polyline case first and then the 2D case.
    /// </summary>
    private void Polylines_GetParameterAtPoint_10842_Test(string fileForRead)
    {
      Polyline3D_GetParameterAtPoint_10842();
      Polyline2D_GetParameterAtPoint_10842();
    }

    /// <summary>
    /// Opens the polyline with the given handle and logs each vertex and its bulge. It then samples
    /// points near every integer parameter below EndParam. Finally it asserts that the point at
    /// dParam has an X value strictly between dX and dX + 1e-8.
    /// </summary>
    private void Polyline2D_GetPointAtParameter(Database database, Handle hdl, double dParam, double dX)
    {
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        ObjectId id;
        // TryGetObjectId returns false for a handle that is not in the database. In that case
        // nothing is printed, no assertion runs, and the empty transaction is still committed.
        if (database.TryGetObjectId(hdl, out id))
        {
          WriteLine("  Polyline2d points");
          using (Polyline2d POLY = (Polyline2d)transaction.GetObject(id, OpenMode.ForRead))
          {
            // Enumerating a Polyline2d yields the ObjectIds of its vertex objects, and each one is
            // opened for read inside the same transaction.
            foreach (ObjectId oid in POLY)
            {
              using (Teigha.DatabaseServices.Vertex2d vtx = (Teigha.DatabaseServices.Vertex2d)transaction.GetObject(oid, OpenMode.ForRead))
              {
                WriteLine("Position {0}  Bulge {1}", vtx.Position, vtx.Bulge);
              }
            }

            WriteLine("  Start {0}", POLY);
            double end = POLY.EndParam;
            WriteLine("  EndParam {0}", end);

            // The loop starts at 1, so parameter 0 is never sampled. The param variable is
            // increased in place, so the offsets add up. With i = 2 the samples are 2, 2.2,
            // 2.20000000001 and 2.20000000101, which probe the point just past 2.2 at two tiny
            // distances.
            for (int i = 1; i < end; i++)
            {
              double param = i;
              Point3d point = POLY.GetPointAtParameter(param);
              WriteLine("GetPointAtParameter({0}) {1}", param, point);
              param += 0.2;
              point = POLY.GetPointAtParameter(param);
              WriteLine("GetPointAtParameter({0}) {1}", param, point);
              param += 0.00000000001;
              point = POLY.GetPointAtParameter(param);
              WriteLine("GetPointAtParameter({0}) {1}", param, point);
              param += 0.000000001;
              point = POLY.GetPointAtParameter(param);
              WriteLine("GetPointAtParameter({0}) {1}", param, point);
            }
            // The bounds are tight on both sides. For handle 98, the point at parameter 2.2 must
            // have X above 5.36655351 and below 5.36655352, and the value 5.36655351021 lies
            // inside that range.
            Point3d pnt = POLY.GetPointAtParameter(dParam);
            Assert(pnt.X > dX && pnt.X < (dX + 1e-8));

            // Closed polylines are also sampled at EndParam and at 0.1 on either side of it. These
            // results are only logged and are not asserted.
            if (POLY.Closed)
            {
              WriteLine("---Closed---");
              WriteLine("  EndParam");
              Point3d point = POLY.GetPointAtParameter(POLY.EndParam);
              WriteLine("GetPointAtParameter({0}) {1}", POLY.EndParam, point);
              point = POLY.GetPointAtParameter(POLY.EndParam + 0.1);
              WriteLine("GetPointAtParameter({0}) {1}", POLY.EndParam + 0.1, point);
              point = POLY.GetPointAtParameter(POLY.EndParam - 0.1);
              WriteLine("GetPointAtParameter({0}) {1}", POLY.EndParam - 0.1, point);
            }

            WriteLine("  Finish");
          }
        }

        transaction.Commit();
      }
    }

    /// <summary>
    /// Parameter 2.2 is checked on handles 98, 111, 124 and 137, and parameter 1.2 on the other
    /// four. The expected X values rise by 10 from one handle to the next in each group, as the
    /// drawing's contents require.
    /// </summary>
    private void Polyline2d_GetPointAtParameter_Test(string fileForRead)
    {
      using (Database database = CreateDatabase(false, true))
      {
        string path = GetFileForRead("Polylines2d.dwg", "*.dwg");
        database.ReadDwgFile(path, FileOpenMode.OpenForReadAndReadShare, false, "");

        Polyline2D_GetPointAtParameter(database, new Handle(98), 2.2, 5.36655351);
        Polyline2D_GetPointAtParameter(database, new Handle(105), 1.2, 4.07266088);
        Polyline2D_GetPointAtParameter(database, new Handle(111), 2.2, 15.36655351);
        Polyline2D_GetPointAtParameter(database, new Handle(118), 1.2, 14.072660884);
        Polyline2D_GetPointAtParameter(database, new Handle(124), 2.2, 25.36655351);
        Polyline2D_GetPointAtParameter(database, new Handle(131), 1.2, 24.07266088);
        Polyline2D_GetPointAtParameter(database, new Handle(137), 2.2, 35.36655351);
        Polyline2D_GetPointAtParameter(database, new Handle(144), 1.2, 34.07266088);
      }
    }

    /// <summary>
    /// A default Extents3d is expected to be inverted, with the minimum greater than the maximum on
    /// every axis and neither corner at zero. After each AddPoint, the minimum X and Y must be
    /// non-zero, so the first point must replace the inverted corners rather than be merged with
    /// zeros. Tracing the six points gives a final minimum of (100,111,10) and a final maximum of
    /// (150,161,12).
    /// </summary>
    private void Extents3d_10405_Test(string fileForRead)
    {

      List<Point3d> arrPoints = new List<Point3d>();
      arrPoints.Add(new Point3d(100, 161, 10));
      arrPoints.Add(new Point3d(110, 151, 12));
      arrPoints.Add(new Point3d(120, 141, 11));
      arrPoints.Add(new Point3d(130, 131, 12));
      arrPoints.Add(new Point3d(140, 121, 12));
      arrPoints.Add(new Point3d(150, 111, 12));

      Extents3d registrLimits = new Extents3d();
      WriteLine("{0}-{1}", registrLimits.MinPoint, registrLimits.MaxPoint);
      Assert(registrLimits.MinPoint.X > registrLimits.MaxPoint.X);
      Assert(registrLimits.MinPoint.Y > registrLimits.MaxPoint.Y);
      Assert(registrLimits.MinPoint.Z > registrLimits.MaxPoint.Z);
      Assert(0.0 != registrLimits.MinPoint.X);
      Assert(0.0 != registrLimits.MaxPoint.X);
      Assert(0.0 != registrLimits.MinPoint.Y);
      Assert(0.0 != registrLimits.MaxPoint.Y);
      foreach (var item in arrPoints)
      {
        registrLimits.AddPoint(item);
        WriteLine("{0}-{1}", registrLimits.MinPoint, registrLimits.MaxPoint);
        Assert(0.0 != registrLimits.MinPoint.X);
        Assert(0.0 != registrLimits.MinPoint.Y);
      }
    }

    /// <summary>
    /// Logs the size of the collection, then the handle, ObjectId and disposed state of each object
    /// in it.
    /// </summary>
    private void PrintDBObjectCollection(DBObjectCollection objColl)
    {
      WriteLine("DBObjectCollection.Count {0}", objColl.Count);
      foreach (DBObject item in objColl)
      {
        WriteLine("Handle {0}  ObjectId {1}", item.Handle, item.ObjectId);
        WriteLine(" IsDisposed {0}", item.IsDisposed);
      }
    }

    /// <summary>
    /// The first part opens the new line for write twice through the same transaction. It then
    /// expects GetAllObjects to report only the space record and the line, so opening the same id
    /// again must not add an entry. The second part clears a collection returned by GetAllObjects
    /// and still expects a later call to report all four objects. This shows that the returned
    /// collection is separate from what the transaction tracks.
    /// </summary>
    private void Transaction_10899_Test()
    {
      using (Database database = CreateDatabase(true, true))
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)(transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite)))
        {
          Line line = new Line(new Point3d(0, 0, 0), new Point3d(10, 10, 0));
          ObjectId ln_id = btr.AppendEntity(line);
          transaction.AddNewlyCreatedDBObject(line, true);

          Line Lineln = (Line)transaction.GetObject(ln_id, OpenMode.ForWrite);
          Line Lineln2 = (Line)transaction.GetObject(ln_id, OpenMode.ForWrite);
          DBObjectCollection objColl = transaction.GetAllObjects();
          Assert(2 == objColl.Count); // Both Space and Line added
          PrintDBObjectCollection(objColl);

          Line line2 = new Line(new Point3d(22, 0, 0), new Point3d(30, 10, 0));
          btr.AppendEntity(line2);
          transaction.AddNewlyCreatedDBObject(line2, true);

          WriteLine("------------------------------------------------------------");
          DBObjectCollection objColl2 = transaction.GetAllObjects();
          Assert(3 == objColl2.Count); // Added one more Line 
          PrintDBObjectCollection(objColl2);
          WriteLine("------------------------------------------------------------");
        }

        // Aborting discards the two lines and the changes to the space record before the database
        // is disposed.
        transaction.Abort();
      }

      using (Database database = CreateDatabase(true, true))
      using (Transaction Tr = database.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)(Tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite)))
        {
          Line line = new Line(new Point3d(0, 0, 0), new Point3d(10, 10, 0));
          Line line2 = new Line(new Point3d(10, 0, 0), new Point3d(10, 10, 0));
          Line line3 = new Line(new Point3d(20, 0, 0), new Point3d(30, 0, 0));

          btr.AppendEntity(line);
          Tr.AddNewlyCreatedDBObject(line, true);

          DBObjectCollection objColl = Tr.GetAllObjects();
          Assert(2 == objColl.Count); // Space and first Line
          PrintDBObjectCollection(objColl);

          objColl.Clear();

          btr.AppendEntity(line2);
          Tr.AddNewlyCreatedDBObject(line2, true);

          btr.AppendEntity(line3);
          Tr.AddNewlyCreatedDBObject(line3, true);

          objColl = Tr.GetAllObjects();
          Assert(4 == objColl.Count); // Space and three Lines
          PrintDBObjectCollection(objColl);
        }

        // As in the first part, aborting leaves nothing from this scenario in the database.
        Tr.Abort();
      }
    }

    /// <summary>
    /// Writes each boundary point on its own line between two separator lines.
    /// </summary>
    private void printBoundary(IList<Point3d> ls)
    {
      WriteLine("----------------------------------------------------");
      foreach (var item in ls)
      {
        WriteLine("Section.Point3d = {0}", item);
      }
      WriteLine("----------------------------------------------------");
    }
    /// <summary>
    /// Builds sections from four points in the XY plane, (5,0,0), (10,0,0), (10,10,0) and (0,10,0),
    /// with Z as the vertical direction. If the first section has a visual style, that style is
    /// opened; otherwise a new style is stored under "Start_Style" and assigned to the section. The
    /// test saves the drawing, reads it back, and checks the face opacity of each section's styles.
    /// </summary>
    private void SectionVisualStyle_10954_Test()
    {
      Point3d ptOnX = new Point3d(5, 0, 0);
      Point3d p3dXY = new Point3d(10, 0, 0);
      Point3d p3dX = new Point3d(10, 10, 0);
      Point3d ptOnY = new Point3d(0, 10, 0);
      Point3d ptNormal = new Point3d(0, 10, 1);
      Point3d ptZ = new Point3d(0, 12, 1);
      Point3dCollection arrPts = new Point3dCollection();
      arrPts.Add(ptOnX);
      arrPts.Add(p3dXY);
      arrPts.Add(p3dX);
      arrPts.Add(ptOnY);

      // Saves the flag so it can be restored after SaveAs. Turning it off in the meantime keeps
      // the saved drawing on disk until it has been read back.
      bool oldDelete = TestAux.isDeleteSaveFiles;
      using (Database database = CreateDatabase(true, true))
      using (Transaction Tr = database.TransactionManager.StartTransaction())
      {
        using (DBDictionary dict = (DBDictionary)Tr.GetObject(database.VisualStyleDictionaryId, OpenMode.ForRead))
        {
          using (BlockTableRecord btr = (BlockTableRecord)(Tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false)))
          {
            try
            {
              using (Section section = new Section(arrPts, Vector3d.ZAxis))
              {
                // The dictionary was opened for read, so here it must not be write-enabled. The
                // later assertion expects that some step in this try block has upgraded it to
                // write.
                Assert(!dict.IsWriteEnabled);
                btr.AppendEntity(section);
                Tr.AddNewlyCreatedDBObject(section, true);
                section.IndicatorTransparency = 80;
                ObjectId vsId = section.VisualStyleId;
                if (!vsId.IsNull)
                {
                  using (DBObject DBVSt = Tr.GetObject(vsId, OpenMode.ForWrite, false))
                  {
                    DBVisualStyle DBVS = DBVSt as DBVisualStyle;
                    WriteLine("DBVisualStyle Name - {0}", DBVS.Name);
                  }
                }
                else
                {
                  vsId = section.VisualStyleId;
                  using (DBVisualStyle visStyle = new DBVisualStyle())
                  {
                    vsId = dict.SetAt("Start_Style", visStyle);
                    Tr.AddNewlyCreatedDBObject(visStyle, true);
                    section.VisualStyleId = vsId;
                  }
                }
              }
            }
            catch (Exception e)
            {
              // Any failure of the first section is accepted only if its message is
              // "eInvalidInput". The second section is then still created and checked.
              Assert(e.Message == "eInvalidInput");
            }

            Assert(dict.IsWriteEnabled);

            using (Section section = new Section(arrPts, Vector3d.ZAxis))
            {
              btr.AppendEntity(section);
              Tr.AddNewlyCreatedDBObject(section, true);
              section.IndicatorTransparency = 50;
              Assert(50 == section.IndicatorTransparency);

            }
          }
          Tr.Commit();
        }

        WriteLine("Save SectionVisualStyle_");
        TestAux.isDeleteSaveFiles = false;
        SaveAs(database, "SectionVisualStyle_");
        TestAux.isDeleteSaveFiles = oldDelete;
      }

      // This path expects SaveAs to have written the file under the "SectionVisualStyle_" prefix
      // followed by "TEIGHA.dwg" in the output directory.
      string dwgName = TestAux.OutputDirectory + "SectionVisualStyle_TEIGHA.dwg";
      using (Database database = CreateDatabase(false, true))
      {
        WriteLine("ReadDwgFile  {0}", dwgName);
        database.ReadDwgFile(dwgName, FileOpenMode.OpenForReadAndReadShare, false, "");

        using (Transaction Tr = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord btr = (BlockTableRecord)(Tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false)))
          using (DBDictionary dict = (DBDictionary)Tr.GetObject(database.VisualStyleDictionaryId, OpenMode.ForRead))
          {
            // Every entity in the current space is cast to Section, so the read-back drawing is
            // expected to hold only the sections created above.
            foreach (ObjectId oid in btr)
            {
              using (Section section = (Section)Tr.GetObject(oid, OpenMode.ForWrite, false))
              {
                ObjectId vsId = section.VisualStyleId;
                section.IndicatorTransparency = 50;
                // Each section's own style is looked up in the visual style dictionary by the name
                // "AcSection" followed by the string form of the section's handle. That style must
                // have a face opacity of exactly 0.5.
                string strName = "AcSection" + section.Handle.ToString();
                ObjectId Def_vsId = dict.GetAt(strName);
                using (DBVisualStyle DBVS = (DBVisualStyle)Tr.GetObject(Def_vsId, OpenMode.ForWrite, false))
                {
                  double edgeMod = DBVS.GetTrait(Teigha.GraphicsInterface.VisualStyleProperty.FaceOpacity).Double;
                  Assert(0.5 == edgeMod);
                }
                // If the section also has a VisualStyleId of its own, that style's face opacity
                // must differ from 0.5, so the two styles are not the same.
                if (!vsId.IsNull)
                {
                  using (DBVisualStyle DBVS = (DBVisualStyle)Tr.GetObject(vsId, OpenMode.ForWrite, false))
                  {
                    double edgeMod = DBVS.GetTrait(Teigha.GraphicsInterface.VisualStyleProperty.FaceOpacity).Double;
                    Assert(0.5 != edgeMod);
                  }
                }
              }

            }
          }

          Tr.Commit();
        }
      }
      // The flag was restored to its earlier value, so the saved drawing is deleted only if that
      // was the setting before the test began.
      if (TestAux.isDeleteSaveFiles)
      {
        File.Delete(dwgName);
      }
    }

    /// <summary>
    /// Logs every per-geometry setting, such as color, transparency, hatch, line and visibility
    /// values, for one section type and one kind of section geometry.
    /// </summary>
    private void PrintSectionSettingsGeometry(SectionSettings secSett, SectionType sType, SectionGeometry nGeometry)
    {
      WriteLine("------ SectionGeometry - {0} -------", nGeometry);
      Teigha.Colors.Color clrSect = secSett.Color(sType, nGeometry);
      WriteLine("Color - {0}", clrSect);
      bool divLines = secSett.DivisionLines(sType, nGeometry);
      WriteLine("DivisionLines - {0}", divLines);
      int nEdgeTransparency = secSett.EdgeTransparency(sType, nGeometry);
      WriteLine("EdgeTransparency - {0}", nEdgeTransparency);
      int nFaceTransparency = secSett.FaceTransparency(sType, nGeometry);
      WriteLine("FaceTransparency - {0}", nFaceTransparency);
      string patternName = secSett.GetHatchPatternName(sType, nGeometry);
      WriteLine("GetHatchPatternName - {0}", patternName);
      HatchPatternType hatchPatType = secSett.GetHatchPatternType(sType, nGeometry);
      WriteLine("HatchPatternType - {0}", hatchPatType);
      WriteLine("HatchAngle - {0}", secSett.HatchAngle(sType, nGeometry));
      WriteLine("HatchScale - {0}", secSett.HatchScale(sType, nGeometry));
      WriteLine("HatchVisibility - {0}", secSett.HatchVisibility(sType, nGeometry));
      WriteLine("HatchSpacing - {0}", secSett.HatchSpacing(sType, nGeometry));
      WriteLine("HiddenLine - {0}", secSett.HiddenLine(sType, nGeometry));
      WriteLine("Layer - {0}", secSett.Layer(sType, nGeometry));
      WriteLine("Linetype - {0}", secSett.Linetype(sType, nGeometry));
      WriteLine("LinetypeScale - {0}", secSett.LinetypeScale(sType, nGeometry));
      WriteLine("LineWeight - {0}", secSett.LineWeight(sType, nGeometry));
      WriteLine("PlotStyleName - {0}", secSett.PlotStyleName(sType, nGeometry));
      WriteLine("Visibility - {0}", secSett.Visibility(sType, nGeometry));
    }

    /// <summary>
    /// Logs the generation options of the section type, then the settings of each of the five
    /// geometry kinds for that type.
    /// </summary>
    private void PrintSectionSettingsType(SectionSettings secSett, SectionType sType)
    {
      WriteLine("--------------PrintSectionSettingsType - {0}---------------", sType);
      WriteLine("SectionGeneration - {0}", secSett.GenerationOptions(sType));
      PrintSectionSettingsGeometry(secSett, sType, SectionGeometry.kBackgroundGeometry);
      PrintSectionSettingsGeometry(secSett, sType, SectionGeometry.kCurveTangencyLines);
      PrintSectionSettingsGeometry(secSett, sType, SectionGeometry.kForegroundGeometry);
      PrintSectionSettingsGeometry(secSett, sType, SectionGeometry.kIntersectionBoundary);
      PrintSectionSettingsGeometry(secSett, sType, SectionGeometry.kIntersectionFill);

    }

    /// <summary>
    /// Logs the destination file and block for the current section type, then all settings for the
    /// 2D, 3D and live section types. The source objects of the current type are read into a new
    /// collection.
    /// </summary>
    private void PrintSectionSettings(SectionSettings secSett)
    {
      WriteLine("----------------PrintSectionSettings---------------");

      SectionType sType = secSett.CurrentSectionType;
      WriteLine("SectionType - {0}", sType);

      string destFile = secSett.DestinationFile(sType);
      WriteLine("DestinationFile - {0}", destFile);

      ObjectId destID = secSett.DestinationBlock(sType);
      WriteLine("DestinationFile ObjectId - {0}", destID);

      PrintSectionSettingsType(secSett, SectionType.k2dSection);
      PrintSectionSettingsType(secSett, SectionType.k3dSection);
      PrintSectionSettingsType(secSett, SectionType.kLiveSection);

      var objColl = new ObjectIdCollection(); // SourceObjectsCollection
      secSett.GetSourceObjects(sType, objColl);
    }

    /// <summary>
    /// Asserts default values for one type and geometry kind: hatch angle 0, hatch scale, spacing
    /// and linetype scale all 1, and plot style "ByColor". The line weight is checked for ByLayer
    /// only when bByLayer is true.
    /// </summary>
    void checkDefaultParams(SectionSettings secSett, SectionType secTp, SectionGeometry sg, bool bByLayer)
    {
      Assert(0.0 == secSett.HatchAngle(secTp, sg));
      Assert(1.0 == secSett.HatchScale(secTp, sg));
      Assert(1.0 == secSett.HatchSpacing(secTp, sg));
      Assert(1.0 == secSett.LinetypeScale(secTp, sg));
      Assert("ByColor" == secSett.PlotStyleName(secTp, sg));
      if (bByLayer)
      {
        Assert(LineWeight.ByLayer == secSett.LineWeight(secTp, sg));
      }
    }
  }
}
