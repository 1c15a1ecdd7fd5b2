#if _WINDOWS
using System.Windows.Controls;
#endif
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Point = System.Windows.Point;
using Region = Teigha.DatabaseServices.Region;

namespace TD_MgdTest
{
    partial class TestRegression : TestCore
    {
        private int iCounter;
        private static Teigha.Runtime.RXClass cl;
        internal static ObjectId addDimStyle(Teigha.DatabaseServices.Database pDb, string dimStyleName, ObjectId? arrow = null, string stArrow = "", string endArrow = "")
        {
            using (DimStyleTableRecord pDimStyle = new DimStyleTableRecord())
            {
                pDimStyle.Name = dimStyleName;
                ObjectId dimStyleId = pDb.DimStyleTableId;
                DimStyleTable pDimStyleTable = (DimStyleTable)dimStyleId.GetObject(OpenMode.ForWrite);
                try
                {
                    ObjectId idNew = pDimStyleTable.Add(pDimStyle); ;
                    ObjectId textStyleId = pDb.TextStyleTableId;

                    using (TextStyleTable pTextStyle = (TextStyleTable)textStyleId.GetObject(OpenMode.ForRead))
                    {
                        pDimStyle.Dimtxsty = pTextStyle["Standard"];
                        pDimStyle.Dimsah = true;
                        if (arrow.HasValue)
                        {
                            pDimStyle.Dimblk = arrow.Value;
                            pDimStyle.Dimblk1 = arrow.Value;
                            pDimStyle.Dimblk2 = arrow.Value;
                        }
                        if ("" != stArrow)
                        {
                            pDimStyle.Dimblks = stArrow;
                            pDimStyle.Dimblk1s = stArrow;
                        }
                        if ("" != endArrow)
                        {
                            pDimStyle.Dimblk2s = endArrow;
                            pDimStyle.Dimldrblks = endArrow;
                        }
                    }
                    return idNew;
                }
                finally
                {
                    if (pDimStyleTable != null) pDimStyleTable.Dispose();
                }
            }
        }

        internal static void printNurbData(NurbsData nData)
        {
            WriteLine("\n NurbsData");
            WriteLine("NurbsData.Closed = {0}", nData.Closed);
            WriteLine("NurbsData.ControlPointTolerance = {0}", nData.ControlPointTolerance);
            WriteLine("NurbsData.Degree = {0}", nData.Degree);
            WriteLine("NurbsData.KnotTolerance = {0}", nData.KnotTolerance);
            WriteLine("NurbsData.Periodic = {0}", nData.Periodic);
            WriteLine("NurbsData.Rational = {0}", nData.Rational);

            WriteLine("ControlPoints");
            foreach (Teigha.Geometry.Point3d pt in nData.GetControlPoints()) WriteLine("Point3d = {0}", pt.ToString());

            WriteLine("Knots");
            foreach (double knot in nData.GetKnots()) WriteLine("Double = {0}", knot);

            WriteLine("Weights");
            foreach (double weight in nData.GetWeights()) WriteLine("Double = {0}", weight);

            WriteLine("");
        }

        internal static void printFitData(FitData fData)
        {
            WriteLine("\n FitData");
            WriteLine("FitData.Degree = {0}", fData.Degree);
            WriteLine("FitData.EndTangent = {0}", fData.EndTangent.ToString());
            WriteLine("FitData.FitTolerance = {0}", fData.FitTolerance);
            WriteLine("FitData.StartTangent = {0}", fData.StartTangent.ToString());
            WriteLine("FitData.TangentsExist = {0}", fData.TangentsExist);

            WriteLine("Fit Points");
            foreach (Teigha.Geometry.Point3d pt in fData.GetFitPoints()) WriteLine("Point3d = {0}", pt.ToString());

            WriteLine("");
        }

        private void ThumbnailDb7092Test(string fileForRead)
        {
            string SourseDwgFile = GetFileForRead("WithThumbnail.dwg", "*.dwg");

            using (Teigha.DatabaseServices.Database db = CreateDatabase(false, true))
            {
                db.RetainOriginalThumbnailBitmap = true;
                db.ReadDwgFile(SourseDwgFile, FileOpenMode.OpenTryForReadShare, false, "");

                Bitmap bmp = db.ThumbnailBitmap;
                if (bmp != null)
                    bmp.Save(TestAux.OutputDirectory + "WithThumbnail.bmp");

                if (TestAux.isDeleteSaveFiles)
                    File.Delete(TestAux.OutputDirectory + "WithThumbnail.bmp");
            }

            using (Teigha.DatabaseServices.Database db = CreateDatabase(false, true))
            {
                SourseDwgFile = GetFileForRead("WithoutThumbnail.dwg", "*.dwg");

                db.RetainOriginalThumbnailBitmap = true;
                db.ReadDwgFile(SourseDwgFile, FileOpenMode.OpenTryForReadShare, false, "");

                Bitmap bmp = db.ThumbnailBitmap;
                if (bmp != null)
                    bmp.Save(TestAux.OutputDirectory + "WithoutThumbnail.bmp");

                if (TestAux.isDeleteSaveFiles)
                    File.Delete(TestAux.OutputDirectory + "WithoutThumbnail.bmp");
            }


            using (Teigha.DatabaseServices.Database db = CreateDatabase(false, true))
            {
                SourseDwgFile = GetFileForRead("WithThumbnailSec.dwg", "*.dwg");

                db.ReadDwgFile(SourseDwgFile, FileOpenMode.OpenTryForReadShare, false, "");

                Bitmap bmp = db.ThumbnailBitmap;
                if (bmp != null)
                    bmp.Save(TestAux.OutputDirectory + "WithThumbnailSec.bmp");

                if (TestAux.isDeleteSaveFiles)
                    File.Delete(TestAux.OutputDirectory + "WithThumbnailSec.bmp");
            }
        }



        private void DatabaseSummaryInfoCustomerTest()
        {
            string file = GetFileForRead("TestSummaryInfo.dwg", "*.dwg");

            using (Teigha.DatabaseServices.Database db = CreateDatabase(false, true))
            {
                db.ReadDwgFile(file, FileOpenMode.OpenForReadAndWriteNoShare, false, "");

                using (db.TransactionManager.StartTransaction())
                {

                    DatabaseSummaryInfoBuilder dbSummaryInfoBuilder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);

                    dbSummaryInfoBuilder.Author = "New Name";
                    dbSummaryInfoBuilder.Title = "New Drawing Title";

                    DictionaryEntry[] arrDictionaryentry = new DictionaryEntry[(dbSummaryInfoBuilder.CustomPropertyTable).Count];

                    dbSummaryInfoBuilder.CustomPropertyTable.CopyTo(arrDictionaryentry, 0);
                    for (int i = 0; i < dbSummaryInfoBuilder.CustomPropertyTable.Count; i++)
                    {

                        arrDictionaryentry[i].Value = i.ToString() + arrDictionaryentry[i].Value.ToString();
                        dbSummaryInfoBuilder.CustomPropertyTable[arrDictionaryentry[i].Key] = arrDictionaryentry[i].Value;
                    }

                    dbSummaryInfoBuilder.CustomPropertyTable.Add("456asdrfeqerqwegtf", "new ");
                    dbSummaryInfoBuilder.CustomPropertyTable.Add("eqerqwegtf", "new j");
                    dbSummaryInfoBuilder.CustomPropertyTable.Add("456asdrfe", "new test3");

                    db.SummaryInfo = dbSummaryInfoBuilder.ToDatabaseSummaryInfo();
                }
                SaveAs(db, "DatabaseSummaryInfoCustomerTest_");
            }
        }

        private void TestAcis(string sFileName, string sSided)
        {
            System.IO.TextReader reader = System.IO.File.OpenText(sFileName);

            System.IO.StringReader rdr = new System.IO.StringReader(reader.ReadToEnd());

            while (true)
            {
                string buffer = ((System.IO.TextReader)rdr).ReadLine();
                if (buffer == null)
                {
                    break;
                }
                if (buffer.IndexOf("face ") != -1)
                {
                    Assert(-1 == buffer.IndexOf(sSided));
                }
            }
            ((System.IO.TextReader)rdr).Close();
            reader.Close();
        }

        public void SurfaceDoubleSidedParametrTest_7209()
        {
            string sFileName = TestAux.OutputDirectory + "\\TestAsses.txt";
            new System.IO.FileStream(sFileName, System.IO.FileMode.Create).Close();

            using (Database db = CreateDatabase(true, true))
            {

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord pCurSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Point3d ptStart = new Point3d(0d, 0d, 0d);
                        double dSide = 3d;

                        DBObjectCollection objs = new DBObjectCollection();
                        Line ln1 = new Line(ptStart, ptStart + new Vector3d(dSide, 0d, 0d));
                        Line ln2 = new Line(ptStart + new Vector3d(dSide, 0d, 0d), ptStart + new Vector3d(dSide, dSide, 0d));
                        Line ln3 = new Line(ptStart + new Vector3d(dSide, dSide, 0d), ptStart + new Vector3d(0d, dSide, 0d));
                        Line ln4 = new Line(ptStart + new Vector3d(0d, dSide, 0d), ptStart);

                        objs.Add(ln1);
                        objs.Add(ln2);
                        objs.Add(ln3);
                        objs.Add(ln4);
                        DBObjectCollection strucObj = new DBObjectCollection();
                        DBObjectCollection curves = Region.CreateFromCurves(objs);

                        foreach (Region rg in curves)
                        {
                            pCurSpace.AppendEntity(rg);
                            trans.AddNewlyCreatedDBObject(rg, true);
                        }

                        Body.AcisOut(sFileName, curves);
                        TestAcis(sFileName, "single ");

                        SweepOptions sweOpt = new SweepOptions();
                        Teigha.Colors.Color col = Teigha.Colors.Color.FromRgb(123, 72, 55);
                        Circle circle = new Circle(new Point3d(1.5, 1.5, 0), Vector3d.ZAxis, 0.5);
                        Vector3d vZ = Vector3d.ZAxis * 10;
                        if (TestAux.CheckSpaModeler())
                        {
                            using (Solid3d pSolid = new Solid3d())
                            {
                                pSolid.Extrude(curves[0] as Region, 5, 0);
                                pCurSpace.AppendEntity(pSolid);
                                pSolid.TransformBy(Matrix3d.Displacement(new Vector3d(20, 12, 0d)));
                                trans.AddNewlyCreatedDBObject(pSolid, true);

                                strucObj.Clear();
                                strucObj.Add(pSolid);
                                Body.AcisOut(sFileName, strucObj);
                                TestAcis(sFileName, "double ");
                            }

                            ExtrudedSurface pEs = TestModelers.createExtrudedSurface(circle, vZ, sweOpt,
                            col, db.CurrentSpaceId, trans);

                            strucObj.Clear();
                            strucObj.Add(pEs);
                            Body.AcisOut(sFileName, strucObj);
                            TestAcis(sFileName, "single ");

                            using (Solid3d pSolidRev = new Solid3d())
                            {
                                pSolidRev.Revolve(curves[0] as Region, new Point3d(10, 10, 0d), Vector3d.XAxis, 180 / 180.0 * System.Math.PI);
                                pCurSpace.AppendEntity(pSolidRev);
                                pSolidRev.TransformBy(Matrix3d.Displacement(new Vector3d(40, 12, 0d)));
                                trans.AddNewlyCreatedDBObject(pSolidRev, true);

                                strucObj.Clear();
                                strucObj.Add(pSolidRev);
                                Body.AcisOut(sFileName, strucObj);
                                TestAcis(sFileName, "double ");
                            }

                            RevolvedSurface pRevSuf = new RevolvedSurface();
                            RevolveOptionsBuilder revOptBuilder = new RevolveOptionsBuilder();
                            pRevSuf.CreateRevolvedSurface(circle, new Point3d(9, 9, 0d), Vector3d.XAxis, 180 / 180.0 * System.Math.PI, 0d, revOptBuilder.ToRevolveOptions());
                            pCurSpace.AppendEntity(pRevSuf);
                            trans.AddNewlyCreatedDBObject(pRevSuf, true);

                            pRevSuf.TransformBy(Matrix3d.Displacement(new Vector3d(40, 0, 0d)));

                            strucObj.Clear();
                            strucObj.Add(pRevSuf);
                            Body.AcisOut(sFileName, strucObj);
                            TestAcis(sFileName, "single ");

                            Polyline pPath = new Polyline(4);
                            pPath.AddVertexAt(0, new Point2d(0, -1), 0, 0, 0);
                            pPath.AddVertexAt(1, new Point2d(0, 11), 0, 0, 0);
                            pPath.AddVertexAt(2, new Point2d(20, 11), 0, 0, 0);
                            pPath.AddVertexAt(3, new Point2d(20, -1), 0, 0, 0);

                            Circle pCircle = new Circle(new Point3d(16.55, 5, 10.5), Vector3d.ZAxis, 0.05);

                            SweepOptions swOpt = new SweepOptions(new SweepOptionsBuilder()
                            {
                                ScaleFactor = 1,
                                Align = SweepOptionsAlignOption.AlignSweepEntityToPath,
                                AlignAngle = 0.1,
                                AlignStart = true,
                                Bank = true,
                                CheckIntersections = true,
                                DraftAngle = 0,
                                EndDraftDist = 0.0,
                                StartDraftDist = 0.0,
                                TwistAngle = 0,
                            }.ToSweepOptions());

                            using (Solid3d pSolidSwp = new Solid3d())
                            {
                                pSolidSwp.CreateSweptSolid(pCircle, pPath, swOpt);
                                pCurSpace.AppendEntity(pSolidSwp);
                                pSolidSwp.TransformBy(Matrix3d.Displacement(new Vector3d(50, 12, 0d)));
                                trans.AddNewlyCreatedDBObject(pSolidSwp, true);

                                strucObj.Clear();
                                strucObj.Add(pSolidSwp);
                                Body.AcisOut(sFileName, strucObj);
                                TestAcis(sFileName, "double ");
                            }
                            SweptSurface pSwpSuf = new SweptSurface();
                            pSwpSuf.CreateSweptSurface(pCircle, pPath, swOpt);
                            pCurSpace.AppendEntity(pSwpSuf);
                            trans.AddNewlyCreatedDBObject(pSwpSuf, true);
                            pSwpSuf.TransformBy(Matrix3d.Displacement(new Vector3d(50, 0, 0d)));

                            strucObj.Clear();
                            strucObj.Add(pSwpSuf);
                            Body.AcisOut(sFileName, strucObj);
                            TestAcis(sFileName, "single ");

                            //loft

                            Circle CS1 = new Circle(new Point3d(18, 8, 15.5), Vector3d.ZAxis, 2);
                            Circle CS2 = new Circle(new Point3d(18, 8, 17.5), Vector3d.ZAxis, 1);

                            Line GuideCurve1 = new Line(new Point3d(20, 8, 15.5), new Point3d(19, 8, 17.5));
                            Line GuideCurve2 = new Line(new Point3d(16, 8, 15.5), new Point3d(17, 8, 17.5));

                            LoftOptionsBuilder loftOptsBldr = new LoftOptionsBuilder();
                            loftOptsBldr.NoTwist = true;
                            loftOptsBldr.Simplify = true;
                            loftOptsBldr.VirtualGuide = true;

                            Entity[] curves1  = new Entity[2];
                            Entity[] curves2  = new Entity[2];

                            curves1[0] = CS1;
                            curves1[1] = CS2;

                            curves2[0] = GuideCurve1;
                            curves2[1] = GuideCurve2;


                            using (Solid3d pLoftSolid = new Solid3d())
                            {
                                pLoftSolid.CreateLoftedSolid(curves1,  // General curve
                                                    curves2,  // Guide curve
                                                    null,  // Allow path
                                                    loftOptsBldr.ToLoftOptions()); // Options
                                pCurSpace.AppendEntity(pLoftSolid);
                                pLoftSolid.TransformBy(Matrix3d.Displacement(new Vector3d(65, 12, 0d)));
                                trans.AddNewlyCreatedDBObject(pLoftSolid, true);

                                strucObj.Clear();
                                strucObj.Add(pLoftSolid);
                                Body.AcisOut(sFileName, strucObj);
                                TestAcis(sFileName, "double ");
                            }

                            LoftedSurface pLoftedSur = new LoftedSurface();
                            pLoftedSur.CreateLoftedSurface(curves1,  // General curve
                                                curves2,  // Guide curve
                                                null,  // Allow path
                                                loftOptsBldr.ToLoftOptions()); // Options
                            ((Entity)pLoftedSur).Color = Teigha.Colors.Color.FromRgb(252, 120, 39);
                            pCurSpace.AppendEntity(pLoftedSur);
                            trans.AddNewlyCreatedDBObject(pLoftedSur, true);
                            pLoftedSur.TransformBy(Matrix3d.Displacement(new Vector3d(65, 0, 0d)));

                            strucObj.Clear();
                            strucObj.Add(pLoftedSur);
                            Body.AcisOut(sFileName, strucObj);
                            TestAcis(sFileName, "single ");
                            strucObj.Clear();
                        }
                        curves.Dispose();
                    }
                    finally
                    {
                        if (pCurSpace != null) pCurSpace.Dispose();
                    }
                    trans.Commit();
                }
                SaveAs(db, string.Format("SurfaceDoubleSidedParametrTest_"));
                File.Delete(sFileName);

            }

        }

        public void CreateFromCurvesTest_7260()
        {

            using (Database db = CreateDatabase(true, true))
            {
                TransactionManager tm = db.TransactionManager;

                using (Transaction trans = tm.StartTransaction())
                {
                    BlockTableRecord pCurSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Teigha.DatabaseServices.Circle pCircle = new Teigha.DatabaseServices.Circle(new Teigha.Geometry.Point3d(10, 70, 12.5),
                            Teigha.Geometry.Vector3d.ZAxis, /*circle radius*/ 1);

                        using (Teigha.DatabaseServices.Polyline pPl = new Teigha.DatabaseServices.Polyline())
                        {
                            pPl.AddVertexAt(0, new Teigha.Geometry.Point2d(-10, -10), 0, 0, 0);
                            pPl.AddVertexAt(1, new Teigha.Geometry.Point2d(-10, 20), 0, 0, 0);
                            pPl.AddVertexAt(2, new Teigha.Geometry.Point2d(30, 20), 0, 0, 0);
                            pPl.AddVertexAt(3, new Teigha.Geometry.Point2d(30, -10), 0, 0, 0);
                            pPl.Closed = true;

                            DBObjectCollection curvesCol = new DBObjectCollection();
                            curvesCol.Add(pCircle); // Add the circle to the collection
                            curvesCol.Add(pPl); // Add the polyline to the collection

                            DBObjectCollection comCurveRg = Teigha.DatabaseServices.Region.CreateFromCurves(curvesCol);

                            Assert(2 == comCurveRg.Count);

                            foreach (Region rg in comCurveRg)
                            {
                                pCurSpace.AppendEntity(rg);
                                trans.AddNewlyCreatedDBObject(rg, true);
                            }

                            using (Teigha.DatabaseServices.Polyline pPlo = new Teigha.DatabaseServices.Polyline())
                            {
                                Point3d ptStart = new Point3d(0d, 0d, 0d);
                                double dSide = 3d;

                                DBObjectCollection objs = new DBObjectCollection();

                                double dPosSideIn = 7d;

                                pPlo.AddVertexAt(0, new Teigha.Geometry.Point2d(dPosSideIn, dPosSideIn), 0, 0, 0);
                                pPlo.AddVertexAt(1, new Teigha.Geometry.Point2d(dPosSideIn + dSide, dPosSideIn), 0, 0, 0);
                                pPlo.AddVertexAt(2, new Teigha.Geometry.Point2d(dPosSideIn + dSide, dPosSideIn + dSide), 0, 0, 0);
                                pPlo.AddVertexAt(3, new Teigha.Geometry.Point2d(dPosSideIn, dPosSideIn + dSide), 0, 0, 0);
                                pPlo.Closed = true;

                                objs.Add(pPlo);
                                Line ln1 = new Line(ptStart, ptStart + new Vector3d(dSide, 0d, 0d));
                                Line ln2 = new Line(ptStart + new Vector3d(dSide, 0d, 0d), ptStart + new Vector3d(dSide, dSide, 0d));
                                Line ln3 = new Line(ptStart + new Vector3d(dSide, dSide, 0d), ptStart + new Vector3d(0d, dSide, 0d));
                                Line ln4 = new Line(ptStart + new Vector3d(0d, dSide, 0d), ptStart);

                                Line ln5 = new Line(ptStart, ptStart + new Vector3d(dSide, 0d, 0d));
                                Line ln6 = new Line(ptStart + new Vector3d(dSide, 0d, 0d), ptStart + new Vector3d(dSide, dSide, 0d));
                                Line ln7 = new Line(ptStart + new Vector3d(dSide, dSide, 0d), ptStart + new Vector3d(0d, dSide, 0d));
                                Line ln8 = new Line(ptStart + new Vector3d(0d, dSide, 0d), ptStart);

                                
                                objs.Add(ln1);
                                objs.Add(ln2);
                                objs.Add(ln3);
                                objs.Add(ln4);
                                objs.Add(ln5);
                                objs.Add(ln6);
                                objs.Add(ln7);
                                objs.Add(ln8);
                                
                                DBObjectCollection curves = Region.CreateFromCurves(objs);

                                // 3 regions must be created 
                                Assert(3 == curves.Count);

                                foreach (Region rg in curves)
                                {
                                    pCurSpace.AppendEntity(rg);
                                    trans.AddNewlyCreatedDBObject(rg, true);
                                }
                            }

                            // Various tests
                            if (TestAux.CheckSpaModeler())
                            {

                                using (Teigha.DatabaseServices.Polyline pPlL = new Teigha.DatabaseServices.Polyline())
                                {
                                    DBObjectCollection objs = new DBObjectCollection();

                                    pPlL.AddVertexAt(0, new Teigha.Geometry.Point2d(0, 0), 0, 0, 0);
                                    pPlL.AddVertexAt(1, new Teigha.Geometry.Point2d(10, 0), 0, 0, 0);
                                    pPlL.AddVertexAt(2, new Teigha.Geometry.Point2d(10, 5.0005), 0, 0, 0);

                                    objs.Add(pPlL);

                                    pCurSpace.AppendEntity(pPlL);
                                    trans.AddNewlyCreatedDBObject(pPlL, true);

                                    using (Teigha.DatabaseServices.Polyline pPlCirc = new Teigha.DatabaseServices.Polyline())
                                    {

                                        pPlCirc.AddVertexAt(0, new Teigha.Geometry.Point2d(0, 0), 0, 0, 0);
                                        pPlCirc.AddVertexAt(1, new Teigha.Geometry.Point2d(0, 10), 0, 0, 0);
                                        pPlCirc.AddVertexAt(2, new Teigha.Geometry.Point2d(5.0005, 10), 0, 0, 0);

                                        objs.Add(pPlCirc);

                                        pCurSpace.AppendEntity(pPlCirc);
                                        trans.AddNewlyCreatedDBObject(pPlCirc, true);

                                        double dSA = 315.0 / 180.0 * Math.PI;
                                        double dEA = 135.0 / 180.0 * Math.PI;

                                        using (Arc pArc = new Arc(new Point3d(7.5, 7.5, 0), 3.5355 /*что бы не было гладко при прохождении арки без изгиба*/, dSA, dEA))
                                        {

                                            using (Arc pArc_1 = new Arc(new Point3d(7.5, 7.5, 0), 3.5355, dEA, dSA))
                                            {
                                                objs.Add(pArc);
                                                objs.Add(pArc_1);

                                                pCurSpace.AppendEntity(pArc);
                                                trans.AddNewlyCreatedDBObject(pArc, true);
                                                pCurSpace.AppendEntity(pArc_1);
                                                trans.AddNewlyCreatedDBObject(pArc_1, true);

                                                DBObjectCollection curvesRg = Region.CreateFromCurves(objs);

                                                Assert(1 == curvesRg.Count);

                                                foreach (Region rg in curvesRg)
                                                {
                                                    pCurSpace.AppendEntity(rg);
                                                    trans.AddNewlyCreatedDBObject(rg, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (pCurSpace != null) pCurSpace.Dispose();
                    }
                    // Commit our transaction
                    trans.Commit();
                }
                SaveAs(db, string.Format("CreateFromCurvesTest_"));
            }

        }
    }
}
