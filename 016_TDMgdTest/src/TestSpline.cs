/*
 * Tests spline creation. Helper readers pull point lists, control points, knots and degree out of
 * XML files, and the test methods turn them into curves or Spline entities in a new database. The
 * file-driven tests read every file in TestAux.GetCurrentTestDir() and build one or two
 * NurbCurve3d per file. Each curve is converted with Curve.CreateFromGeCurve and appended to model
 * space inside a single transaction, which is committed before SaveAs writes the result.
 * Spline_Test and CreateSpline_Test instead build splines from fixed points and log or assert on
 * Spline, NurbsData and FitData properties. The readers replace commas with dots and parse with
 * the invariant culture, so "1,5" and "1.5" both read as 1.5 under any locale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Colors;
using Teigha.Runtime;
using System.Globalization;
using System.Xml.Linq;
using System.Linq;

namespace TD_MgdTest
{
    class TestSpline : TestCore
    {
        /// <summary>
        /// Expects a root element named "parameters" whose children are points, each with three
        /// numeric child elements taken as X, Y and Z in document order.
        /// </summary>
        public List<Point3d> GetCoordinates(string fullName)//it used for read file
        {
            List<Point3d> list = new List<Point3d>();
            double[] pt = new double[3];
            int i = 0;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fullName);

            foreach (XmlNode pNodes in xmlDoc.SelectNodes("parameters"))
            {
                foreach (XmlNode pNodes2 in pNodes.ChildNodes)
                {
                    i = 0;
                    foreach (XmlNode pNodes3 in pNodes2.ChildNodes)
                    {
                        // The three-slot pt array is shared across points, so a point element with
                        // more than three children throws IndexOutOfRangeException here.
                        pt[i] = double.Parse(pNodes3.InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
                        i++;
                    }
                    list.Add(new Point3d(pt[0], pt[1], pt[2]));

                }//end for (pNodes2);

            }//end for (pNodes);

            return list;
        }

        public List<string> GetFiles(string folderPath)
        {
            // Lists only the top-level files of the folder as full paths. The order comes from
            // DirectoryInfo.GetFiles, and the callers use a file's position for its offset and
            // colour.
            DirectoryInfo di = new DirectoryInfo(folderPath);
            List<string> list = new List<string>();

            foreach (FileInfo fileInfo in di.GetFiles())
            {
                list.Add(fileInfo.FullName);
            }
            return list;
        }

        public Point3dCollection GetNurbCoordinates(string fullName)//it used for read file
        {
            // Control point coordinates are flattened across all "point" elements under every
            // "controlPoint" child of the root.
            XElement file = XDocument.Load(fullName).Root;
            XElement[] controlNames = file.Elements("controlPoint").Elements("point").ToArray();

            Point3dCollection list = new Point3dCollection();
            double[] pt = { 0, 0, 0 };
            int i = 0;

            foreach (XElement array_element in controlNames)
            {
                pt[i++] = double.Parse(array_element.Value.Replace(',', '.'), CultureInfo.InvariantCulture);

                // Every three consecutive values form one point. For example, seven values give
                // two points, and the seventh is dropped.
                if (i == 3)
                {
                    list.Add(new Point3d(pt[0], pt[1], pt[2]));
                    i = 0;
                }
            }

            return list;
        }

        public KnotCollection GetKnots(string fullName)//it used for read file
        {
            XElement file = XDocument.Load(fullName).Root;
            // Each "knotPoint" child of the root holds one knot value, added in document order.
            XElement[] knotsNames = file.Elements("knotPoint").ToArray();

            KnotCollection list = new KnotCollection();

            foreach (XElement array_element in knotsNames)
            {
                list.Add(double.Parse(array_element.Value.Replace(',', '.'), CultureInfo.InvariantCulture));
            }

            return list;
        }//end GetKnots ()

        public int GetDegree(string fullName)//it used for read file
        {
            XElement file = XDocument.Load(fullName).Root;
            XElement[] degreeNames = file.Elements("Degree").ToArray();

            int degree = 0;

            // If several "Degree" elements exist, the last one wins; with none the degree stays 0.
            foreach (XElement array_element in degreeNames)
            {
                degree = int.Parse(array_element.Value);
            }

            return degree;
        }//end GetDegree ()


        //!SplineTest!//

        void HermiteSpline_17099_Test()
        {
            // For each file, the first half of the coordinates are fit points and the second half
            // are derivative vectors, one per point. Two curves are built from them: one through
            // all derivatives and one using only the first and last as end tangents.
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord currentSpace = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                    List<string> list = GetFiles(TestAux.GetCurrentTestDir());

                    for (int i = 0; i < list.Count; i++)
                    {
                        Point3dCollection points = new Point3dCollection();
                        List<Point3d> coord = GetCoordinates(list[i]);
                        Vector3dCollection dervs = new Vector3dCollection();

                        int j = 0;
                        // Integer division splits the list. Six entries give points 0–2 and
                        // derivatives 3–5; five entries give two points and three derivatives.
                        for (; j < coord.Count / 2; j++)
                        {
                            points.Add(coord[j]);
                        }

                        for (; j < coord.Count; j++)
                        {
                            dervs.Add(coord[j].GetAsVector());
                        }

                        Curve NURB = Curve.CreateFromGeCurve(new NurbCurve3d(points, dervs, false));
                        NURB.SetDatabaseDefaults(db);
                        currentSpace.AppendEntity(NURB);

                        // Each file's curves are shifted 50 units further along X so that results
                        // from different files do not overlap.
                        NURB.TransformBy(Matrix3d.Displacement(new Vector3d(i * 50, 0, 0)));
                        tr.AddNewlyCreatedDBObject(NURB, true);

                        // Uses only the first and last derivative as start and end tangents, with
                        // chord-length knot parameterization. It is drawn in ACI colour 1 and
                        // shifted 30 units up in Y so it sits beside the first curve for
                        // comparison.
                        Curve NURB_2 = Curve.CreateFromGeCurve(new NurbCurve3d(points, dervs[0], dervs[dervs.Count - 1], true, true, KnotParameterizationEnum.Chord));
                        NURB_2.SetDatabaseDefaults(db);
                        currentSpace.AppendEntity(NURB_2);
                        tr.AddNewlyCreatedDBObject(NURB_2, true);

                        NURB_2.Color = Color.FromColorIndex(ColorMethod.ByAci, 1);
                        NURB_2.TransformBy(Matrix3d.Displacement(new Vector3d(i * 50, 30, 0)));


                    }//end for (int i ...)

                    tr.Commit();
                }//end using(Transaction tr ...)

                SaveAs(db, "HermiteSpline_17099_");
            }//end using(Database db ...)
        }//end HermiteSpline_17099_()

        void NurbSpline_17098_Test()
        {
            // Builds one NURBS curve per file from the degree, knots and control points stored in
            // that file. Each file is loaded three times, once by each reader.
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord currentSpace = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                    List<string> list = GetFiles(TestAux.GetCurrentTestDir());

                    for (int i = 0; i < list.Count; i++)
                    {
                        Point3dCollection controlNames = GetNurbCoordinates(list[i]);
                        KnotCollection knotsNames = GetKnots(list[i]);

                        Curve NURB = Curve.CreateFromGeCurve(new NurbCurve3d(GetDegree(list[i]), knotsNames, controlNames, false));
                        NURB.SetDatabaseDefaults(db);

                        // The file index doubles as the ACI colour index: file 0 gets colour 0
                        // (ByBlock), file 1 gets colour 1, and so on. Each curve is also moved 250
                        // units further along Y.
                        short k = Convert.ToInt16(i);
                        NURB.Color = Color.FromColorIndex(ColorMethod.ByAci, k);
                        NURB.TransformBy(Matrix3d.Displacement(new Vector3d(0, i * 250, 0)));
                        currentSpace.AppendEntity(NURB);
                        tr.AddNewlyCreatedDBObject(NURB, true);
                    }//end for (int i ...)

                    tr.Commit();
                }//end using(Transaction tr ...)

                SaveAs(db, "NurbSpline_17098_");
            }//end using(Database db ...)
        }//end NurbSpline_17098()


        /// <summary>
        /// Exercises Spline properties and editing. It logs the defaults of an empty spline, builds
        /// a spline from three fit points, compares repeated FitData and NurbsData reads for
        /// equality, and edits a second spline by fit point, weight, knot and degree. It then
        /// builds a rational spline from explicit control points, knots and weights and rewrites
        /// its weights.
        /// </summary>
        void Spline_Test()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord currentSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Spline spline;

                        // The default-constructed spline is only inspected and disposed; it is
                        // never added to the database.
                        using (Spline dummySpline = new Spline())
                        {
                            WriteLine("Spline.Degree = {0}", dummySpline.Degree);
                            WriteLine("Spline.Vector3d = {0}", dummySpline.StartFitTangent);
                            WriteLine("Spline.Vector3d = {0}", dummySpline.EndFitTangent);
                            WriteLine("Spline.HasFitData = {0}", dummySpline.HasFitData);
                            WriteLine("Spline.IsPlanar = {0}", dummySpline.IsPlanar);
                            WriteLine("Spline.NumControlPoints = {0}", dummySpline.NumControlPoints);
                            WriteLine("Spline.NumFitPoints = {0}", dummySpline.NumFitPoints);
                        }

                        Point3dCollection vertexPts = new Point3dCollection();
                        vertexPts.Add(new Point3d(0, 0, 0));
                        vertexPts.Add(new Point3d(10, 10, 0));
                        vertexPts.Add(new Point3d(15, 5, 0));
                        // Three fit points with degree 3 and a fit tolerance of 0.
                        spline = new Spline(vertexPts, 3, 0);
                        currentSpace.AppendEntity(spline);
                        tr.AddNewlyCreatedDBObject(spline, true);

                        WriteLine("Spline.IsNull = {0}", spline.IsNull);

                        // Get NURBS data for this Spline
                        NurbsData nurbs = spline.NurbsData;
                        TestRegression.printNurbData(nurbs);

                        // The control points and knots added below go only into the returned
                        // collections and are not assigned back through spline.NurbsData.
                        Point3dCollection controlPts = nurbs.GetControlPoints();
                        controlPts.Add(new Point3d(15, 10, 0));
                        controlPts.Add(new Point3d(25, 10, 0));

                        DoubleCollection knots = nurbs.GetKnots();
                        knots.Add(25);
                        knots.Add(25);

                        WriteLine("Spline.Degree = {0}", spline.Degree);
                        WriteLine("Spline.HasFitData = {0}", spline.HasFitData);
                        WriteLine("Spline.IsPlanar = {0}", spline.IsPlanar);
                        WriteLine("Spline.NumControlPoints = {0}", spline.NumControlPoints);
                        WriteLine("Spline.NumFitPoints = {0}", spline.NumFitPoints);

                        spline.FitTolerance = 0.000000001;
                        WriteLine("Spline.FitTolerance = {0}", spline.FitTolerance);

                        TestRegression.printNurbData(nurbs);

                        // FitData is read twice so the ==, !=, Equals and IsEqualTo checks compare
                        // two separate reads. GetHashCode is called only to exercise it.
                        FitData fitData = spline.FitData;
                        FitData fitData2 = spline.FitData;
                        Assert(fitData == fitData2);
                        Assert(!(fitData != fitData2));
                        Assert(fitData.Equals(fitData2));
                        Assert(fitData.IsEqualTo(fitData2));
                        fitData.GetHashCode();

                        TestRegression.printFitData(spline.FitData);
                        // Assigns the unmodified fit data back to the same spline.
                        spline.FitData = fitData;

                        Spline spline2 = new Spline();
                        currentSpace.AppendEntity(spline2);
                        tr.AddNewlyCreatedDBObject(spline2, true);

                        WriteLine("Spline");
                        TestRegression.printNurbData(spline2.NurbsData);
                        TestRegression.printFitData(spline2.FitData);

                        WriteLine(" Spline upd");
                        spline2.SetFitPointAt(1, new Point3d(2, 1, 2));
                        spline2.SetWeightAt(1, 0.1);
                        spline2.SetWeightAt(2, 0.2);
                        WriteLine("Spline.WeightAt(1) = {0}", spline2.WeightAt(1));
                        WriteLine("Spline.WeightAt(2) = {0}", spline2.WeightAt(2));
                        WriteLine("Spline.WeightAt(1) = {0}", spline.WeightAt(1));
                        // The test expects WeightAt to report -1.0 for the spline built from fit
                        // points.
                        Assert(-1.0 == spline.WeightAt(2));
                        spline2.InsertKnot(0.7);
                        spline2.PurgeFitData();
                        spline2.ElevateDegree(3);
                        WriteLine("Spline.GetControlPointAt(2) = {0}", spline.GetControlPointAt(2));
                        WriteLine("Spline.GetFitPointAt(1) = {0}", spline.GetFitPointAt(1));
                        spline2.SetControlPointAt(2, new Point3d(2, 3, 2));
                        TestRegression.printNurbData(spline2.NurbsData);
                        bool b = spline2.HasFitData;

                        Point3dCollection CPts = new Point3dCollection();
                        // Control point i is (i, i + i², i²), so, for example, point 2 is (2, 6,
                        // 4).
                        for (int i = 0; i < 8; ++i)
                            CPts.Add(new Point3d(i, i + i * i, i * i));
                        DoubleCollection ws = new DoubleCollection();
                        for (int i = 0; i < 8; ++i)
                            ws.Add(1.0);
                        DoubleCollection Kts = new DoubleCollection();
                        // 4 zeros, 0.2 to 0.8 in steps of 0.2, and 4 ones give 12 knots. That
                        // equals 8 control points + degree 3 + 1 and clamps both ends.
                        for (int i = 0; i < 4; ++i)
                            Kts.Add(0.0);
                        for (int i = 1; i <= 4; ++i)
                            Kts.Add(i / 5.0);
                        for (int i = 0; i < 4; ++i)
                            Kts.Add(1.0);

                        // Arguments are degree 3, rational, not closed, not periodic, then the
                        // control points, knots, weights and the control point and knot
                        // tolerances.
                        using (Spline spline3 = new Spline(3, true, false, false, CPts, Kts, ws, 0.000000001, 0.000000001))
                        {
                            currentSpace.AppendEntity(spline3);
                            tr.AddNewlyCreatedDBObject(spline3, true);
                            NurbsData NData1 = spline3.NurbsData;
                            NurbsData NData2 = spline3.NurbsData;
                            Assert(NData1 == NData2);
                            Assert(!(NData1 != NData2));
                            Assert(NData1.Equals(NData2));
                            Assert(NData1.IsEqualTo(NData2));
                            Assert(spline3.IsRational);
                            // The weight collection taken from NData1 is cleared and refilled with
                            // 0.1 for all eight points, and NData1 is then assigned back to the
                            // spline.
                            DoubleCollection wghts = NData1.GetWeights();
                            wghts.Clear();
                            for (int i = 0; i < 8; ++i)
                                wghts.Add(0.1);
                            spline3.NurbsData = NData1;
                            WriteLine("Spline.WeightAt(1) = {0}", spline3.WeightAt(1));
                            WriteLine("Spline.WeightAt(7) = {0}", spline3.WeightAt(7));
                        }
                    }
                    finally
                    {
                        // The model space record was opened outside a using block, so the finally
                        // disposes it even when an assertion or API call throws.
                        currentSpace?.Dispose();
                    }
                    tr.Commit();
                }

                SaveAs(db, "SplineTest_");
            }
        }
        /// <summary>
        /// Builds a degree-4 spline through four fit points, using the same (0.5, 0.5, 0) vector as
        /// both start and end tangent and a fit tolerance of 0.
        /// </summary>
        void CreateSpline_Test()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTableRecord currentSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    try
                    {
                        Point3dCollection fitPts = new Point3dCollection();
                        fitPts.Add(new Point3d(0, 0, 0));
                        fitPts.Add(new Point3d(5, 5, 0));
                        fitPts.Add(new Point3d(10, 0, 0));
                        fitPts.Add(new Point3d(15, 5, 0));
                        Vector3d tgnt = new Point3d(0.5, 0.5, 0).GetAsVector();

                        using (Spline spline = new Spline(fitPts, tgnt, tgnt, 4, 0))
                        {
                            currentSpace.AppendEntity(spline);
                            tr.AddNewlyCreatedDBObject(spline, true);
                        }
                    }
                    finally
                    {
                        currentSpace?.Dispose();
                    }
                    tr.Commit();
                }
                SaveAs(db, "CreateSpline_Test.dwg");
            }
        }

        //!SplineTest!//

    }//end TestSpline class
}//end namespace TD_MgdTest
