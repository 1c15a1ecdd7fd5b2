#if _MANAGED
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using System;
using System.IO;
using Exception = System.Exception;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    public MyDrawOverrule _drawOverrule;

    void RXClassTest()
    {
      string className = "AcDbLine";
      RXClass rxClass = (RXClass)(SystemObjects.ClassDictionary.At(className));
      if (rxClass.Name != className) throw new Exception("RXClass.Name is broken");
      PrintAllProps(rxClass);
    }

    void DatabaseReadTest(string fileForRead)
    {
      string file = GetFileForRead("CircleTest.dwg", "*.dwg");
      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(file, FileShare.Read, false, "");
        WriteLine(db.CurrentSpaceId.Handle.ToString());
        WriteLine(db.BlockTableId.Handle.ToString());
        SaveAs(db, "DatabaseReadTest_");
      }
    }

    void DBTextTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        TransactionManager tm = db.TransactionManager;
        using(Transaction t = tm.StartTransaction())
        {
          using (BlockTableRecord acBlkTblRec = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            ObjectId idNewEnt;
            Point3d pntNewLoc = new Point3d(0, 0, 0);
            using (DBText dbObj = new DBText())
            {
              dbObj.SetDatabaseDefaults(db);
              idNewEnt = acBlkTblRec.AppendEntity(dbObj);
              tm.AddNewlyCreatedDBObject(dbObj, true);
              dbObj.Height = 1d;
              dbObj.WidthFactor = 1;
              dbObj.TextString = "MyText";
              dbObj.HorizontalMode = TextHorizontalMode.TextRight;
              dbObj.VerticalMode = TextVerticalMode.TextTop;
              dbObj.Position = pntNewLoc;
              dbObj.AlignmentPoint = pntNewLoc;
              dbObj.AdjustAlignment(db);
              Extents3d ext = dbObj.GeometricExtents;
            }
            using (DBText dbObj2 = idNewEnt.GetObject(OpenMode.ForWrite) as DBText)
            {
              Extents3d ext = dbObj2.GeometricExtents;
            }
          }
          t.Commit();
        }

        SaveAs(db, "TextTest_");
      }
    }

    void DimAssocTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            int intUnitLength = 5;
            int intUnitHeight = 5;
            Point3d ptLocation = new Point3d(5, 5, 5);

            Point3d ptBottomLeft = new Point3d(ptLocation.X, ptLocation.Y - intUnitLength, ptLocation.Z);

            Point3d xLine1Point = new Point3d(ptBottomLeft.X + intUnitHeight * 1.0 / 8, ptBottomLeft.Y + intUnitLength * 2.0 / 8, 0);
            Point3d xLine2Point = new Point3d(xLine1Point.X + 3.75, ptBottomLeft.Y + intUnitLength * 7.0 / 8, 0);

            Line line = new Line(xLine1Point, xLine2Point);
            line.SetDatabaseDefaults(db);
            ObjectId idNew = space.AppendEntity(line);

            RotatedDimension dimension = new RotatedDimension(0, line.StartPoint, line.EndPoint, new Point3d(ptBottomLeft.X + intUnitHeight / 2.0, ptBottomLeft.Y + intUnitLength * 1.0 / 8, 0), string.Format("RotatedDimension").ToString(), ObjectId.Null);
            dimension.SetDatabaseDefaults(db);
            ObjectId idDim = space.AppendEntity(dimension);

            Point3d ptDimLinePoint = new Point3d(ptLocation.X + intUnitHeight / 2.0, ptLocation.Y + intUnitLength * 1.0 / 8, 0);

            dimension.XLine1Point = line.StartPoint;
            dimension.XLine2Point = line.EndPoint;
            dimension.UsingDefaultTextPosition = true;

            dimension.CreateExtensionDictionary();
            DimAssoc pAssoc = new DimAssoc();
            
            ObjectId idAssoc = ((DBDictionary)(dimension.ExtensionDictionary.GetObject(OpenMode.ForWrite))).SetAt("ACAD_DIMASSOC", pAssoc);

            pAssoc.DimObjId = idDim;
            Assert(idDim == pAssoc.DimObjId);
            pAssoc.RotatedType = RotatedDimType.Dim_Horizontal;
            Assert(pAssoc.RotatedType == RotatedDimType.Dim_Horizontal);
            pAssoc.UpdateDimension(true/*forceUpdate*/, false);

            pAssoc.RemoveAssociativity(true/* eraseAssocSolidAndBoundary*/);

            int assocFlag = pAssoc.AssocFlag;

            pAssoc.TransSpatial = false;
            Assert(!pAssoc.TransSpatial);

            ObjectIdCollection assocGeomIds = new ObjectIdCollection();
            bool getAssocGeom = pAssoc.GetDimAssocGeomIds(assocGeomIds);

            pAssoc.AddToDimensionReactor(true/*have dimension*/);

            pAssoc.RemovePointRef(true /*forceRemove*/);
            bool isAssGeomErased = pAssoc.IsAllGeomErased();

            OsnapPointRef pRef = new OsnapPointRef();
            pRef.Point = line.StartPoint;
            Assert(line.StartPoint == pRef.Point);
            pRef.OsnapType = ObjectSnapModes.ModeStart;
            Assert(ObjectSnapModes.ModeStart == pRef.OsnapType);
            pRef.NearPointParam = 0.0;
            Assert(0.0 == pRef.NearPointParam);
            Handle[] handle1 = pRef.XrefHandles;
            pRef.XrefHandles = handle1;
            Handle[] handle2 = pRef.XrefIntHandles;
            pRef.XrefIntHandles = handle2;
            pRef.IntersectEntity();

            bool mirrorFlag = pRef.UpdateDueToMirror(true /*mirrFlag*/);
            XrefFullSubentityPath path = pRef.MainEntity();
            path.AppendObjectId(idNew);
            SubentityId subEnId = new SubentityId(SubentityType.Vertex, 0);
            path.SubentId = subEnId;
            Assert(subEnId == path.SubentId);
            pAssoc.SetPointRef(DimAssocPointType.Ref1, pRef);
            ObjectId[] idAll = path.GetObjectIds();
            int i = idAll.Length;
            Assert(idAll[i - 1] == idNew);

            Handle[] xrefObjHandle = path.XrefObjHandles();

            TestDwgFiler filer = new TestDwgFiler(db);
            path.DwgOut(filer);
            path.DwgIn(filer);
            FullSubentityPath idPath = new FullSubentityPath(idAll, subEnId);
            pRef.IdPath = idPath;
            Assert(idPath == pRef.IdPath);
            pRef.IntIdPath = idPath;
            Assert(idPath == pRef.IntIdPath);

            pRef = new OsnapPointRef();
            pRef.Point = line.EndPoint;
            pRef.OsnapType = ObjectSnapModes.ModeEnd;
            pRef.NearPointParam = 1.0;
            path = pRef.MainEntity();
            path.AppendObjectId(idNew);
            path.SubentId = new SubentityId(SubentityType.Edge, 0);
            pAssoc.SetPointRef(DimAssocPointType.Ref2, pRef);

            pRef.LastPointRef = pRef;
            OsnapPointRef checkRef = pRef.LastPointRef;
            Assert(checkRef == pRef);

            pAssoc.PointRef(DimAssocPointType.Ref2);

            RotatedDimension dimension2 = new RotatedDimension(0, line.StartPoint, line.EndPoint, new Point3d(ptBottomLeft.X + intUnitHeight / 2.0, ptBottomLeft.Y + intUnitLength * 1.0 / 8, 0), string.Format("RotatedDimension").ToString(), ObjectId.Null);
            dimension.SetDatabaseDefaults(db);
            space.AppendEntity(dimension2);
            dimension.AddPersistentReactor(idAssoc);
            line.AddPersistentReactor(idAssoc);
            dimension.Dispose();
            line.Dispose();
          }
          tr.Commit();
        }
        SaveAs(db, string.Format("DimAssocTest_"));
      }
    }

    void RotatedDimensionTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {

            RotatedDimension dimension = new RotatedDimension();
            dimension.SetDatabaseDefaults(db);
            space.AppendEntity(dimension);
            tr.AddNewlyCreatedDBObject(dimension, true);

            Point3d xLine1Point = Point3d.Origin;
            Point3d xLine2Point = new Point3d(9.85, 2.17, 0);
            Point3d dimLinePoint = new Point3d(2, 2, 0);
            double rotAngle = (Math.PI / 180d) * 45;
            double oblique = 1.5;

            RotatedDimension dimension2 = new RotatedDimension(rotAngle, xLine1Point, xLine2Point, dimLinePoint, "Distance is: <>", db.Dimstyle);
            space.AppendEntity(dimension2);
            tr.AddNewlyCreatedDBObject(dimension2, true);
            
            dimension2.Rotation = rotAngle;
            Assert(rotAngle == dimension2.Rotation);
            dimension2.XLine1Point = xLine1Point;
            Assert(xLine1Point == dimension2.XLine1Point);
            dimension2.XLine2Point = xLine2Point;
            Assert(xLine2Point == dimension2.XLine2Point);
            dimension2.DimLinePoint = dimLinePoint;
            Assert(dimLinePoint == dimension2.DimLinePoint);
            dimension2.Oblique = oblique;
            Assert(oblique == dimension2.Oblique);
          }
          tr.Commit();
        }
        SaveAs(db, string.Format("RotatedDimension_"));
      }

    }

    void RadialDimensionLargeTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            Point3d center = new Point3d(1, 1, 0);
            Point3d chordPoint = new Point3d(-5, 5, 0);
            Point3d overCenter = new Point3d(-15, 10, 0);
            Point3d jogPoint = new Point3d(-7, 3, 0);
            double jogAngle = (Math.PI / 180d) * 45;
            ObjectId dimStyle = TestRegression.addDimStyle(db, "RadialDimension Test");

            RadialDimensionLarge dimObj = new RadialDimensionLarge(center, chordPoint, overCenter, jogPoint, jogAngle, null, dimStyle);
            
            RadialDimensionLarge dimension = new RadialDimensionLarge();
            dimension.SetDatabaseDefaults(db);
            space.AppendEntity(dimension);
            tr.AddNewlyCreatedDBObject(dimension, true);
            dimension.Center = center;
            Assert(center == dimension.Center);
            dimension.ChordPoint = chordPoint;
            Assert(chordPoint == dimension.ChordPoint);
            dimension.OverrideCenter = overCenter;
            Assert(overCenter == dimension.OverrideCenter);
            dimension.JogPoint = jogPoint;
            Assert(jogPoint == dimension.JogPoint);
            dimension.JogAngle = jogAngle;
            Assert(jogAngle == dimension.JogAngle);
          }
          tr.Commit();
        }
        SaveAs(db, string.Format("RadialDimensionLarge_"));
      }
    }

    void OrdinateDimensionTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            OrdinateDimension dimension = new OrdinateDimension();
            space.AppendEntity(dimension);
            tr.AddNewlyCreatedDBObject(dimension, true);

            Point3d chordPoint = new Point3d(-5, 5, 0);
            Point3d labelPoint = new Point3d(-10, 5, 0);

            OrdinateDimension dimObj = new OrdinateDimension(true, chordPoint, labelPoint, null, db.Dimstyle);
            space.AppendEntity(dimObj);
            tr.AddNewlyCreatedDBObject(dimObj, true);

            dimObj.UsingXAxis = true;
            Assert(dimObj.UsingXAxis);
            Assert(!dimObj.UsingYAxis);
            dimObj.DefiningPoint = chordPoint;
            Assert(chordPoint == dimObj.DefiningPoint);
            dimObj.LeaderEndPoint = labelPoint;
            Assert(labelPoint == dimObj.LeaderEndPoint);
            Point3d origin = new Point3d(0, 1, 0);
            dimObj.Origin = origin;
            Assert(origin == dimObj.Origin);
          }
          tr.Commit();
        }
        SaveAs(db, string.Format("OrdinateDimension_"));
      }
    }

    void ArcDimensionTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {

            Point3d center = new Point3d(3, 0, 0);
            Point3d xline1Pt = new Point3d(6, 1, 0);
            Point3d xline2Pt = new Point3d(0, 1, 0);
            Point3d arcPoint = new Point3d(0, 3, 0);

            ArcDimension arcDim = new ArcDimension(center, xline1Pt, xline2Pt, arcPoint, null, db.Dimstyle);
            space.AppendEntity(arcDim);
            tr.AddNewlyCreatedDBObject(arcDim, true);

            arcDim.ArcPoint = arcPoint;
            Assert(arcPoint == arcDim.ArcPoint);
            arcDim.CenterPoint = center;
            Assert(center == arcDim.CenterPoint);
            arcDim.XLine1Point = xline1Pt;
            Assert(xline1Pt == arcDim.XLine1Point);
            arcDim.XLine2Point = xline2Pt;
            Assert(xline2Pt == arcDim.XLine2Point);

            ArcDimension dimension = new ArcDimension(center, xline1Pt, xline2Pt, arcPoint, null, db.Dimstyle);
            space.AppendEntity(dimension);
            tr.AddNewlyCreatedDBObject(dimension, true);

            Point3d leader1Pt = new Point3d(16, 1, 0);
            Point3d leader2Pt = new Point3d(10, 1, 0);

            dimension.Leader1Point = leader1Pt;
            Assert(leader1Pt == dimension.Leader1Point);
            dimension.Leader2Point = leader2Pt;
            Assert(leader2Pt == dimension.Leader2Point);
            dimension.HasLeader = true;
            Assert(dimension.HasLeader);
            dimension.IsPartial = true;
            Assert(dimension.IsPartial);
            dimension.ArcStartParam = 0.2;
            Assert(0.2 == dimension.ArcStartParam);
            dimension.ArcEndParam = 1.5;
            Assert(1.5 == dimension.ArcEndParam);
            dimension.ArcSymbolType = 1;
            Assert(1 == dimension.ArcSymbolType);
            dimension.TransformBy(Matrix3d.Displacement(new Vector3d(11, 2, 0)));
          }
          tr.Commit();
        }
        SaveAs(db, string.Format("ArcDimension2_"));
      }
    }

    void LineAngularDimension2Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            LineAngularDimension2 dimen = new LineAngularDimension2();
            space.AppendEntity(dimen);
            tr.AddNewlyCreatedDBObject(dimen, true);

            Point3d arcPt = new Point3d(0, 8, 0);
            Point3d line1Pt1 = new Point3d(-1, 0, 0);
            Point3d line2Pt1 = new Point3d(1, 0, 0);
            Point3d line1Pt2 = new Point3d(-2, 3, 0);
            Point3d line2Pt2 = new Point3d(2, 3, 0);

            LineAngularDimension2 dimension = new LineAngularDimension2(line1Pt1, line1Pt2, line2Pt1, line2Pt2, arcPt, null, db.Dimstyle);
            space.AppendEntity(dimension);
            tr.AddNewlyCreatedDBObject(dimension, true);

            dimension.ArcPoint = arcPt;
            Assert(arcPt == dimension.ArcPoint);
            dimension.XLine1Start = line1Pt1;
            Assert(line1Pt1 == dimension.XLine1Start);
            dimension.XLine2Start = line2Pt1;
            Assert(line2Pt1 == dimension.XLine2Start);
            dimension.XLine1End = line1Pt2;
            Assert(line1Pt2 == dimension.XLine1End);
            dimension.XLine2End = line2Pt2;
            Assert(line2Pt2 == dimension.XLine2End);
          }
          tr.Commit();
        }
        SaveAs(db, string.Format("LineAngularDimension2_"));
      }
    }
  }
}

#endif
