/*
 * Exercises the boundary-representation API on solids, surfaces and regions. Each test wraps an
 * entity in a Brep, walks its topology from complex through shell, face and loop to edge, and logs
 * or asserts the results of geometry queries. The entity is either built in memory or read from a
 * drawing that GetFileForRead locates, loaded into a separate Database. Several drivers open a
 * transaction, loop over the current space or look entities up by handle, and hand each one to a
 * helper; that helper catches TBRep.Exception and logs it, so one failing entity does not stop the
 * loop. Other tests cover construction from FullSubentityPath with expected ErrorStatus values,
 * line-containment hits, ray tests, validation levels, and 2D meshing rebuilt as a PolyFaceMesh.
 * Many tests run only when TestAux.CheckSpaModeler() returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Teigha.BoundaryRepresentation;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

using TBRep = Teigha.BoundaryRepresentation;
using Face = Teigha.BoundaryRepresentation.Face;
using Edge = Teigha.BoundaryRepresentation.Edge;
using Vertex = Teigha.BoundaryRepresentation.Vertex;
using Surface = Teigha.Geometry.Surface;
using ErrorStatus = Teigha.BoundaryRepresentation.ErrorStatus;
using PointContainment = Teigha.BoundaryRepresentation.PointContainment;
using LoopType = Teigha.BoundaryRepresentation.LoopType;

namespace TD_MgdTest
{
    /// <summary>
    /// The helpers called without qualification here (WriteLine, WriteToLog, Assert,
    /// GetFileForRead, CreateDatabase, SaveAs) are not declared in this class, so they are
    /// inherited from TestCore.
    /// </summary>
    class TestBrep : TestCore
    {
        /// <summary>
        /// Prints ent's topology as an indented outline of complex, shell, face, loop and edge. For
        /// each edge it prints both vertex points, the orientation flags and the length, and for an
        /// elliptical arc also the arc normal. The method is static, so everything it calls
        /// unqualified must be static too.
        /// </summary>
        public static void BrepDump(Entity ent)
        {
            // The Brep is constructed before the using block, so a constructor failure propagates
            // straight to the caller. The callers in this class wrap the call in a catch for
            // TBRep.Exception.
            Brep brep = new Teigha.BoundaryRepresentation.Brep(ent);

            // The native representation is released when this block ends, and every face, loop and
            // edge obtained from it is used only inside the block.
            using (brep)
            {
                // cCnt is printed with a prefix increment, so the first complex is reported as
                // number 1, the second as 2, and so on.
                int cCnt = 0;
                // Each enumerator sits in a using so it is disposed even when an exception escapes
                // from a deeper level.
                using (BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        //***************
                        // Complex level
                        //
                        Complex comp = complexEn.Current;
                        WriteLine("  Complex number {0}", ++cCnt);

                        // sCnt restarts at 0 for every complex, so shell numbers are relative to
                        // their complex. fCnt, lCnt and eCnt below follow the same pattern one
                        // level down each.
                        int sCnt = 0;
                        using (ComplexShellEnumerator shellEn = comp.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                //***************
                                // Shell level
                                //
                                Shell shell = shellEn.Current;

                                // The shell type is printed next to its number; this dump is the
                                // only place in the class that reports it.
                                WriteLine("    Shell number {0} with type {1}", ++sCnt, shell.ShellType);

                                int fCnt = 0;
                                Complex shellComplex = shell.Complex;
                                using (ShellFaceEnumerator faceEn = shell.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        //***************
                                        //    Face level
                                        //
                                        Face face = faceEn.Current;
                                        WriteLine("      Face number {0}", ++fCnt);

                                        // The using disposes the surface object returned by this
                                        // read of face.Surface once the face has been processed.
                                        using (face.Surface)
                                        {
                                            bool bSame = face.IsOrientToSurface;
                                            face.GetSurfaceAsNurb();

                                            //***************
                                            //   Loops level
                                            //
                                            BoundaryLoop firstLoop = face.Loops.GetEnumerator().Current;

                                            // The try covers only loop and edge traversal. Its
                                            // bare catch swallows any exception, prints one
                                            // message and moves on to the next face, so output
                                            // already written for earlier loops of this face stays
                                            // in the log.
                                            try
                                            {
                                                int lCnt = 0;
                                                using (FaceLoopEnumerator loopEn = face.Loops.GetEnumerator())
                                                {
                                                    while (loopEn.MoveNext())
                                                    {
                                                        BoundaryLoop loop = loopEn.Current;
                                                        WriteLine("        Loop number {0}", ++lCnt);

                                                        //******************
                                                        //    Edges level
                                                        //
                                                        int eCnt = 0;
                                                        // Edges are walked through a LoopEdgeEnumerator
                                                        // because per-loop data such as IsEdgeOrientToLoop
                                                        // is exposed by the enumerator and not by the Edge.
                                                        LoopEdgeEnumerator edgeEn = loop.Edges.GetEnumerator();
                                                        while (edgeEn.MoveNext())
                                                        {
                                                            Edge edge = edgeEn.Current;
                                                            double len = edge.GetPerimeterLength();
                                                            // This flag comes from the enumerator rather than
                                                            // from edge because it describes the edge's
                                                            // direction as used by the loop currently being
                                                            // walked; the same edge can belong to another loop.
                                                            bool sameDir = edgeEn.IsEdgeOrientToLoop;

                                                            // The six placeholders are filled in this order: the
                                                            // running edge number, the two vertex points, the
                                                            // edge's orientation against its own curve, its
                                                            // orientation in the loop, and the length from
                                                            // GetPerimeterLength.
                                                            WriteLine("          Edge number {0}: \n          Vertex 1: {1}\n          Vertex 2: {2}\n" +
                                                                      "   IsOrientToCurve: {3}\n   IsEdgeOrientToLoop: {4}\n" +
                                                                      "   PerimeterLength: {5}",
                                                                      ++eCnt, edge.Vertex1.Point, edge.Vertex2.Point,
                                                                      edge.IsOrientToCurve, sameDir, len);

                                                            // The edge curve is disposed when this block ends.
                                                            // Only an EllipticalArc3d gets further output; every
                                                            // other curve type is skipped.
                                                            using (Curve3d c = edge.Curve)
                                                            {
                                                                if (c is EllipticalArc3d)
                                                                {
                                                                    EllipticalArc3d ell = (c as EllipticalArc3d);
                                                                    // This line writes through System.Console directly
                                                                    // instead of the inherited WriteLine, so its output
                                                                    // goes to the console rather than through the base
                                                                    // class helper.
                                                                    System.Console.WriteLine("   EllipticalArc3d Normal - " + ell.Normal.ToString());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                // Reached for any exception during loop or edge
                                                // traversal. The message names unbounded solids such
                                                // as spheres and tori as the expected cause.
                                                WriteLine("\n   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs BrepDump on an in-memory wedge, then on a Line, then on every entity in the current
        /// space of cone.dwg read into a second database. The first database db is only saved at
        /// the end. db1 is read, inspected and its transaction aborted, so nothing is written back
        /// from it.
        /// </summary>
        void BrepTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                //For read
                string fileForRead;
                //***************
                // Test limited access to the contained entities
                //
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    // The current space record is opened for write, but neither the wedge nor the
                    // line below is appended to it, so both live only in memory.
                    using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Solid3d sol3d = new Solid3d();
                        // CreateWedge takes the three dimensions, here 5, 6 and 7.
                        sol3d.CreateWedge(5d, 6d, 7d);
                        BrepDump(sol3d);

                        // The wedge was never added to the database or the transaction, so
                        // disposing it here is the only cleanup it gets.
                        sol3d.Dispose();

                        try
                        {
                            // A Line is passed to see how BrepDump reacts to an entity that is not
                            // a solid. A TBRep.Exception is logged with its inner message first;
                            // other exception types are not caught here.
                            BrepDump(new Line(new Point3d(1.0, 1.0, 1.0), new Point3d(5.0, 5.0, 5.0)));
                        }
                        catch (TBRep.Exception ex)
                        {
                            if (ex.InnerException != null)
                                WriteToLog(ex.InnerException.Message);
                            WriteToLog(ex.Message);
                        }
                    }

                    // Commit ends the transaction; nothing was added to the database inside it.
                    trans.Commit();
                }
                //***************
                // Open the file from class Database and work with it
                //***************

                fileForRead = GetFileForRead("cone.dwg", "*.dwg");
                // A separate database receives the file's contents, so the test database db is not
                // affected by the read.
                using (Database db1 = CreateDatabase(false, true))
                {
                    // Loads the drawing found by GetFileForRead, opened with FileShare.Read.
                    db1.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                    using (Transaction trans = db1.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db1.CurrentSpaceId, OpenMode.ForRead, false))
                        {
                            // Enumerating the block table record yields the ObjectId of each
                            // entity in the current space, in the record's order.
                            foreach (ObjectId objId in pBlkRec)
                            {
                                // Each entity is opened for write although BrepDump only reads it;
                                // the using disposes it when the iteration ends.
                                using (Entity ent = (Entity)trans.GetObject(objId, OpenMode.ForWrite))
                                {
                                    // The try around each entity keeps one failure from stopping
                                    // the loop. Only TBRep.Exception is caught; the inner message,
                                    // if any, is logged before the outer one.
                                    try
                                    {
                                        BrepDump(ent);
                                    }
                                    catch (TBRep.Exception ex)
                                    {
                                        if (ex.InnerException != null)
                                            WriteToLog(ex.InnerException.Message);
                                        WriteToLog(ex.Message);
                                    }
                                }
                            }
                        }

                        // Aborting rolls back anything done in db1 during this transaction.
                        trans.Abort();
                    }
                }
                //***************
                // Save the database with current 
                //    name to temp directory
                //***************
                SaveAs(db, String.Format("BrepTest_"));
            }
        }

        /// <summary>
        /// For every face of ent, takes the curve of the first edge of its first loop; when that
        /// curve is an ExternalCurve3d it runs a long series of queries with assertions on it.
        /// Then, when TestAux.CheckSpaModeler() returns true, it converts the face surface to
        /// trimmed NURBS surfaces and runs a shorter series on every ExternalCurve2d in their
        /// contours. The assertions expect a straight, open, non-periodic curve of SatKind.
        /// </summary>
        void ExternalCurvesTest(Entity ent)
        {
            using (Brep br = new Brep(ent))
            {
                using (BrepComplexEnumerator complexEn = br.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        using (ComplexShellEnumerator shellEn = complexEn.Current.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                using (ShellFaceEnumerator faceEn = shellEn.Current.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        Face face = faceEn.Current;

                                        //***************
                                        //   Loops level
                                        //
                                        FaceLoopEnumerator loopEn = face.Loops.GetEnumerator();
                                        // This try catches System.Exception, wider than the
                                        // TBRep.Exception caught by the caller. A failure in one
                                        // face's curve checks is printed, and that face's
                                        // trimmed-surface part still runs.
                                        try
                                        {
                                            while (loopEn.MoveNext())
                                            {
                                                //******************
                                                //    Edges level
                                                //

                                                LoopEdgeEnumerator edgeEn = loopEn.Current.Edges.GetEnumerator();
                                                while (edgeEn.MoveNext())
                                                {
                                                    // The curve is read from the edge at the
                                                    // enumerator's position and disposed at the end of
                                                    // the iteration, whether or not it is external.
                                                    Curve3d c = edgeEn.Current.Curve;
                                                    // Only edges backed by an ExternalCurve3d get the
                                                    // checks below; any other curve type is only
                                                    // disposed.
                                                    if (c is ExternalCurve3d)
                                                    {
                                                        ExternalCurve3d extCur = (c as ExternalCurve3d);
                                                        WriteLine("extCur.IsLine = " + extCur.IsLine);
                                                        WriteLine("extCur.IsRay = " + extCur.IsRay);
                                                        WriteLine("extCur.IsLineSegment = " + extCur.IsLineSegment);
                                                        WriteLine("extCur.IsEllipticalArc = " + extCur.IsEllipticalArc);
                                                        WriteLine("extCur.IsCircularArc = " + extCur.IsCircularArc);
                                                        WriteLine("extCur.IsNurbCurve = " + extCur.IsNurbCurve);
                                                        WriteLine("extCur.IsDefined = " + extCur.IsDefined);
                                                        //The curve represents native geometry
                                                        WriteLine("extCur.IsNativeCurve = " + extCur.IsNativeCurve);

                                                        //Default curve from ACIS.
                                                        ExternalEntityKind ExternalToGeom = extCur.ExternalCurveKind;
                                                        WriteLine("extSurf.ExternalSurfaceKind = " + ExternalToGeom.ToString());
                                                        // The external kind must be SatKind. The same value
                                                        // is reused below when the raw curve pointer is
                                                        // wrapped again.
                                                        Assert(ExternalToGeom == ExternalEntityKind.SatKind);

                                                        // NativeCurve is fetched and disposed at once, which
                                                        // exercises only the property and its disposal.
                                                        using (Curve3d nativeCur = extCur.NativeCurve)
                                                        {
                                                        }

                                                        WriteLine("extSurf.IsOwnerOfCurve = " + extCur.IsOwnerOfCurve);
                                                        uint AllocatedMemory = extCur.AllocatedMemory;

                                                        // ExternalCurve returns the raw pointer to the
                                                        // external definition. It is handed to a fresh
                                                        // ExternalCurve3d, so two wrappers reference the
                                                        // same native definition for the length of that
                                                        // block.
                                                        IntPtr extCurve = extCur.ExternalCurve;
                                                        using (ExternalCurve3d extCur1 = new ExternalCurve3d())
                                                        {
                                                            // Set is called twice on extCur1: first with the
                                                            // kind read from extCur, then with AcisStandardKind.
                                                            // The later kind is the one in effect when
                                                            // SetToOwnCurve runs.
                                                            extCur1.Set(extCurve, ExternalToGeom);
                                                            extCur1.Set(extCurve, ExternalEntityKind.AcisStandardKind);
                                                            extCur1.SetToOwnCurve();
                                                        }

                                                        // An ExternalCurve3d that was never set is created
                                                        // and disposed, which covers the constructor and
                                                        // disposal of an empty wrapper.
                                                        ExternalCurve3d extCur2 = new ExternalCurve3d();
                                                        extCur2.Dispose();

                                                        // The interval is read and written back unchanged;
                                                        // intrv is reused later for GetBoundBlockOf.
                                                        Interval intrv = extCur.GetInterval();
                                                        extCur.SetInterval(intrv);

                                                        WriteLine("extCur.StartPoint = " + extCur.StartPoint);
                                                        WriteLine("extCur.EndPoint = " + extCur.EndPoint);
                                                        // Both asserts require the curve to report a start
                                                        // and an end point, so an unbounded external curve
                                                        // would fail here.
                                                        Assert(extCur.HasEndPoint);
                                                        Assert(extCur.HasStartPoint);

                                                        // 1.1 is an arbitrary parameter. The point evaluated
                                                        // there is mapped back with GetParameterOf, and IsOn
                                                        // must accept the resulting parameter.
                                                        double prm = 1.1;
                                                        Point3d ptForParam = extCur.EvaluatePoint(prm);
                                                        WriteLine("ptForParamExt = " + ptForParam.ToString());

                                                        double prmSt = extCur.GetParameterOf(ptForParam);
                                                        Assert(extCur.IsOn(prmSt));
                                                        WriteLine("GetParameterOf = " + prmSt);

                                                        double prmEnd = extCur.GetParameterOf(extCur.EndPoint);
                                                        double prmRevEnd;
                                                        // GetReverseParameterCurve returns a new curve that
                                                        // is disposed at once; only the parameter of its
                                                        // start point is kept.
                                                        using (Curve3d c1 = extCur.GetReverseParameterCurve())
                                                        {
                                                            prmRevEnd = c1.GetParameterOf(c1.StartPoint);
                                                        }
                                                        double prmRevSt = extCur.GetParameterOf(extCur.StartPoint);

                                                        // Together these asserts require prmRevSt ==
                                                        // -prmEnd, so the start and end parameters must be
                                                        // negatives of each other. With an end parameter of
                                                        // 2, the reversed curve must start at -2 and the
                                                        // original start must also be -2. A curve running
                                                        // from 0 to 3 fails the second assert.
                                                        Assert(prmEnd == -prmRevEnd);
                                                        Assert(prmRevEnd == prmRevSt);

                                                        // The curve must be open. IsPeriodic receives per
                                                        // preset to 1.0, and the assert needs 0.0
                                                        // afterwards, so the call must overwrite the ref
                                                        // argument for this curve.
                                                        Assert(!extCur.IsClosed());
                                                        double per = 1.0;
                                                        extCur.IsPeriodic(ref per);
                                                        Assert(per == 0.0);

                                                        // The next three asserts require the curve to be
                                                        // linear, to be coplanar with the line IsLinear
                                                        // wrote into line, and to be planar. The ref
                                                        // arguments receive that line and the planes.
                                                        Line3d line = new Line3d();
                                                        Assert(extCur.IsLinear(ref line));

                                                        Plane coplanarPlane = new Plane();
                                                        Assert(extCur.IsCoplanarWith(line, ref coplanarPlane));

                                                        Plane plane = new Plane();
                                                        Assert(extCur.IsPlanar(ref plane));

                                                        // The distance, closest point and normal point are
                                                        // all taken relative to (1, 1, 0) and only printed.
                                                        // GetNormalPoint is given the closest point found
                                                        // first.
                                                        Point3d point = new Point3d(1.0, 1.0, 0.0);
                                                        double dist = extCur.GetDistanceTo(point);
                                                        WriteLine("DistanceTo {0} = {1}", point, dist);

                                                        PointOnCurve3d prmClosest = extCur.GetClosestPointTo(point);
                                                        WriteLine("surf.ClosestPointTo({0}) = {1}", point, prmClosest.Point);

                                                        PointOnCurve3d normalPoint = extCur.GetNormalPoint(prmClosest.Point);
                                                        WriteLine("surf.GetNormalPoint({0}) = {1}", point, normalPoint.Point);

                                                        // The area between parameters 1.0 and 2.0 is printed
                                                        // only, with no expected value.
                                                        double area = extCur.GetArea(1.0, 2.0);
                                                        WriteLine("extCur.GetArea(1, 2) = {0}", area);

                                                        // normalPoint is not in a using block, so it is
                                                        // disposed explicitly once its point has been
                                                        // printed.
                                                        normalPoint.Dispose();

                                                        // IsOn must accept the closest point computed above;
                                                        // bOn holds the result of the same call.
                                                        bool bOn = extCur.IsOn(prmClosest.Point);
                                                        Assert(extCur.IsOn(prmClosest.Point));

                                                        BoundBlock3d boundBlock = extCur.BoundBlock;
                                                        WriteLine("extCur.BoundBlock = {0}", boundBlock);

                                                        // GetBoundBlockOf is given the interval read at the
                                                        // start of the checks and written back unchanged, so
                                                        // both bound blocks are printed for that span.
                                                        BoundBlock3d boundBlockOf = extCur.GetBoundBlockOf(intrv);
                                                        WriteLine("extCur.BoundBlock({0}) = {1}", intrv, boundBlockOf);

                                                        Entity3d degenerateEnt = null;
                                                        extCur.IsDegenerate(ref degenerateEnt);

                                                        Point3d pnt = new Point3d(1.0, 2.0, 0.0);
                                                        Vector3d dir = new Vector3d(0.0, 1.0, 0.0);
                                                        // The closest point is projected along the Y
                                                        // direction from (1, 2, 0); the returned
                                                        // PointOnCurve3d is only disposed.
                                                        using (PointOnCurve3d projectedClosPt = extCur.GetProjectedClosestPointTo(pnt, dir))
                                                        {
                                                        }

                                                        // pln passes through (1, 1, 0) with its normal along
                                                        // Z. GetProjectedEntity below projects along
                                                        // Vector3d.ZAxis, which is parallel to that normal.
                                                        Plane pln = new Plane(new Point3d(1.0, 1.0, 0.0), new Vector3d(0.0, 0.0, 1.0));

                                                        // The length between parameters 1.0 and 2.0 is
                                                        // computed with a tolerance of 1e-10 and printed.
                                                        double len = extCur.GetLength(1.0, 2.0, 0.0000000001);
                                                        WriteLine("extCur.GetLength(1, 2, 1e-10) = {0}", len);

                                                        BoundBlock3d orthoBlock = extCur.OrthoBoundBlock;
                                                        WriteLine("extCur.OrthoBoundBlock = {0}", orthoBlock);

                                                        Curve3d projCurve = extCur.GetProjectedEntity(pln, Vector3d.ZAxis, Tolerance.Global);

                                                        using (projCurve)
                                                        {
                                                        }

                                                        extCur.Dispose();
                                                    }
                                                    c.Dispose();
                                                    // This break leaves the edge enumeration after the
                                                    // first edge, so only the first edge of each loop is
                                                    // examined.
                                                    break;
                                                }
                                                // This break leaves the loop enumeration after the
                                                // first loop, so each face contributes only the
                                                // first edge of its first loop.
                                                break;
                                            }
                                        }
                                        catch (System.Exception ex)
                                        {
                                            // Prints a fixed message and the exception text, then
                                            // execution continues with the trimmed-surface part
                                            // for the same face.
                                            WriteLine("\n   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");
                                            WriteLine("Exception = " + ex.Message);
                                        }

                                        // The trimmed-NURBS part runs only when
                                        // TestAux.CheckSpaModeler() returns true. Each
                                        // ExternalBoundedSurface from GetSurfaceAsTrimmedNurbs is
                                        // disposed after its contours are processed.
                                        if (TestAux.CheckSpaModeler())
                                        {
                                            foreach (ExternalBoundedSurface trimmedSurface in face.GetSurfaceAsTrimmedNurbs())
                                            {
                                                foreach (CurveBoundary contour in trimmedSurface.GetContours())
                                                {
                                                    // Contour holds the boundary data of one contour;
                                                    // its 3D and 2D curve lists are walked separately.
                                                    CurveBoundaryData contourData = contour.Contour;

                                                    // The 3D curves of the contour are disposed without
                                                    // being inspected.
                                                    foreach (Entity3d curve3d in contourData.GetCurve3ds())
                                                    {
                                                        curve3d.Dispose();
                                                    }

                                                    foreach (Curve2d curve in contourData.GetCurve2ds())
                                                    {
                                                        // Only ExternalCurve2d instances are checked; every
                                                        // 2D curve, external or not, is disposed after this
                                                        // block.
                                                        if (curve is ExternalCurve2d)
                                                        {
                                                            ExternalCurve2d extCur = curve as ExternalCurve2d;

                                                            WriteLine("extCur.IsNurbCurve = " + extCur.IsNurbCurve);
                                                            WriteLine("extCur.IsDefined = " + extCur.IsDefined);
                                                            WriteLine("extSurf.IsOwnerOfCurve = " + extCur.IsOwnerOfCurve);

                                                            //Default curve from ACIS.
                                                            ExternalEntityKind ExternalToGeom = extCur.ExternalCurveKind;
                                                            WriteLine("extSurf.ExternalSurfaceKind = " + ExternalToGeom.ToString());
                                                            // As with the 3D curve, the external kind must be
                                                            // SatKind.
                                                            Assert(ExternalToGeom == ExternalEntityKind.SatKind);

                                                            NurbCurve2d nurbCur = extCur.NurbCurve;

                                                            // The raw pointer is wrapped again the same way as
                                                            // for the 3D curve: a new ExternalCurve2d is set
                                                            // first with the original kind, then with
                                                            // AcisStandardKind, then told to own the curve, and
                                                            // disposed when the block ends.
                                                            IntPtr extCurve = extCur.ExternalCurve;
                                                            using (ExternalCurve2d extCur1 = new ExternalCurve2d())
                                                            {
                                                                extCur1.Set(extCurve, ExternalToGeom);
                                                                extCur1.Set(extCurve, ExternalEntityKind.AcisStandardKind);
                                                                extCur1.SetToOwnCurve();
                                                            }

                                                            ExternalCurve2d extCur2 = new ExternalCurve2d();

                                                            Interval intrv = extCur.GetInterval();
                                                            extCur.SetInterval(intrv);

                                                            WriteLine("extCur.StartPoint = " + extCur.StartPoint);
                                                            WriteLine("extCur.EndPoint = " + extCur.EndPoint);
                                                            Assert(extCur.HasEndPoint);
                                                            Assert(extCur.HasStartPoint);

                                                            double prm = 1.1;
                                                            Point2d ptForParam = extCur.EvaluatePoint(prm);
                                                            WriteLine("ptForParamExt = " + ptForParam.ToString());

                                                            // In this branch the IsOn result is not asserted;
                                                            // only the parameter is printed.
                                                            double prmSt = extCur.GetParameterOf(ptForParam);
                                                            extCur.IsOn(prmSt);

                                                            WriteLine("GetParameterOf = " + prmSt);

                                                            double prmEnd = extCur.GetParameterOf(extCur.EndPoint);

                                                            // The reversed curve lives only in this block. The
                                                            // two asserts inside it again require the start and
                                                            // end parameters of extCur to be negatives of each
                                                            // other, as in the 3D case.
                                                            using (Curve2d c1 = extCur.GetReverseParameterCurve())
                                                            {
                                                                double prmRevEnd = c1.GetParameterOf(c1.StartPoint);

                                                                double prmRevSt = extCur.GetParameterOf(extCur.StartPoint);

                                                                Assert(prmEnd == -prmRevEnd);
                                                                Assert(prmRevSt == prmRevEnd);
                                                            }

                                                            // The curve must be open and linear. The IsPeriodic
                                                            // result is not checked in this branch.
                                                            Assert(!extCur.IsClosed());
                                                            double per = 1.0;
                                                            extCur.IsPeriodic(ref per);

                                                            Line2d line = new Line2d();
                                                            Assert(extCur.IsLinear(ref line));

                                                            extCur.GetNormalPoint(new Point2d(1.0, 1.0));

                                                            Point2d point = new Point2d(1.0, 1.0);
                                                            PointOnCurve2d prmClosest = extCur.GetClosestPointTo(point);
                                                            WriteLine("surf.ClosestPointTo({0}) = {1}", point, prmClosest.Point);

                                                            BoundBlock2d boundBlock = extCur.BoundBlock;
                                                            WriteLine("extCur.BoundBlock = {0}", boundBlock);

                                                            Entity2d degenerateEnt = null;
                                                            extCur.IsDegenerate(ref degenerateEnt);
                                                        }
                                                        // Every 2D curve is disposed after its optional
                                                        // checks, then the contour, then the trimmed
                                                        // surface, from the inside out.
                                                        curve.Dispose();
                                                    }
                                                    contour.Dispose();
                                                }

                                                trimmedSurface.Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Driver for ExternalCurvesTest. It reads Surface.dwg into db1 and runs the check on every
        /// entity in db1's current space, logging TBRep.Exception per entity. The transaction is
        /// neither committed nor aborted; it ends when disposed. db is saved under the
        /// ExternalCurvesTest_ prefix.
        /// </summary>
        void ExtCurvesTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                //For read
                string fileForRead = GetFileForRead("Surface.dwg", "*.dwg");
                using (Database db1 = CreateDatabase(false, true))
                {
                    db1.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
                    using (Transaction trans = db1.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db1.CurrentSpaceId, OpenMode.ForRead, false))
                        {
                            foreach (ObjectId objId in pBlkRec)
                            {
                                using (Entity ent = (Entity)trans.GetObject(objId, OpenMode.ForWrite))
                                {
                                    try
                                    {
                                        ExternalCurvesTest(ent);
                                    }
                                    catch (TBRep.Exception ex)
                                    {
                                        if (ex.InnerException != null)
                                            WriteToLog(ex.InnerException.Message);
                                        WriteToLog(ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
                SaveAs(db, String.Format("ExternalCurvesTest_"));
            }
        }

        /// <summary>
        /// For each face, checks normal reversal on the face surface. For an ExternalBoundedSurface
        /// it also queries the type flags, the SatKind and the base surfaces, and wraps the raw
        /// definition pointer again. Then every face surface is evaluated and inverted at UV (1,
        /// 1); distance and closest-point queries run only when TestAux.CheckSpaModeler() returns
        /// true.
        /// </summary>
        void ExternalTest(Entity ent)
        {
            Matrix3d trans = new Matrix3d();
            using (Brep br = new Brep(ent))
            {
                br.HasTransformation(ref trans);

                using (BrepComplexEnumerator complexEn = br.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        using (ComplexShellEnumerator shellEn = complexEn.Current.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                using (ShellFaceEnumerator faceEn = shellEn.Current.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        Face face = faceEn.Current;

                                        using (Surface surf = face.Surface)
                                        {
                                            // bSame keeps the flag from before ReverseNormal. The
                                            // two asserts then require that reading ReverseNormal
                                            // flips surf's own flag and returns a surface whose
                                            // flag agrees with the flipped surf.
                                            bool bSame = surf.IsNormalReversed;
                                            Surface pRevSurf = surf.ReverseNormal;

                                            Assert(surf.IsNormalReversed == pRevSurf.IsNormalReversed);
                                            Assert(surf.IsNormalReversed != bSame);

                                            // ReverseNormal is read once more, on pRevSurf, and
                                            // the result is disposed at once.
                                            using (pRevSurf.ReverseNormal)
                                            {
                                            }

                                            // The external block runs only for faces whose surface
                                            // is an ExternalBoundedSurface; the generic checks
                                            // after it run for every face.
                                            if (surf is ExternalBoundedSurface)
                                            {
                                                ExternalBoundedSurface extSurf = surf as ExternalBoundedSurface;

                                                WriteLine("extBoundedSurf.IsPlane = " + extSurf.IsPlane);
                                                WriteLine("extBoundedSurf.IsSphere = " + extSurf.IsSphere);
                                                WriteLine("extBoundedSurf.IsCylinder = " + extSurf.IsCylinder);
                                                WriteLine("extBoundedSurf.IsCone = " + extSurf.IsCone);
                                                WriteLine("extBoundedSurf.IsTorus = " + extSurf.IsTorus);
                                                WriteLine("extBoundedSurf.IsNurbs = " + extSurf.IsNurbs);
                                                WriteLine("extBoundedSurf.IsDefined = " + extSurf.IsDefined);
                                                WriteLine("extBoundedSurf.IsExternalSurface = " + extSurf.IsExternalSurface);
                                                WriteLine("extBoundedSurf.IsOwnerOfSurface = " + extSurf.IsOwnerOfSurface);
                                                // NumContours is read only when CheckSpaModeler
                                                // returns true.
                                                if (TestAux.CheckSpaModeler())
                                                {
                                                    int numCont = extSurf.NumContours;
                                                    WriteLine("extBoundedSurf.NumContours = " + numCont);
                                                }

                                                //Default surface from ACIS.
                                                ExternalEntityKind ExternalToGeom = extSurf.ExternalSurfaceKind;
                                                WriteLine("extBoundedSurf.ExternalSurfaceKind = " + ExternalToGeom.ToString());
                                                Assert(ExternalToGeom == ExternalEntityKind.SatKind);

                                                // The raw definition pointer is kept for the new
                                                // ExternalBoundedSurface built after the
                                                // base-surface checks.
                                                IntPtr extSurfDef = extSurf.ExternalSurfaceDefinition;

                                                // BaseSurface and ExternalBaseSurface are both read
                                                // here and disposed at the end of this branch, in
                                                // reverse order.
                                                Surface baseSurface = extSurf.BaseSurface;
                                                Surface baseSurf = extSurf.ExternalBaseSurface;

                                                // The ExternalSurface checks run only when
                                                // ExternalBaseSurface returns an ExternalSurface.
                                                if (baseSurf is ExternalSurface)
                                                {
                                                    ExternalSurface extBaseSurf = baseSurf as ExternalSurface;

                                                    WriteLine("extSurf.IsPlane = " + extBaseSurf.IsPlane);
                                                    WriteLine("extSurf.IsSphere = " + extBaseSurf.IsSphere);
                                                    WriteLine("extSurf.IsCylinder = " + extBaseSurf.IsCylinder);
                                                    WriteLine("extSurf.IsCone = " + extBaseSurf.IsCone);
                                                    WriteLine("extSurf.IsTorus = " + extBaseSurf.IsTorus);
                                                    WriteLine("extSurf.IsNurbSurface = " + extBaseSurf.IsNurbSurface);
                                                    WriteLine("extSurf.IsDefined = " + extBaseSurf.IsDefined);
                                                    WriteLine("extSurf.IsNativeSurface = " + extBaseSurf.IsNativeSurface);
                                                    WriteLine("extSurf.IsOwnerOfSurface = " + extBaseSurf.IsOwnerOfSurface);

                                                    //Default surface from ACIS.
                                                    ExternalEntityKind externalToGeom = extBaseSurf.ExternalSurfaceKind;
                                                    WriteLine("extSurf.ExternalSurfaceKind = " + externalToGeom.ToString());
                                                    Assert(externalToGeom == ExternalEntityKind.SatKind);

                                                    // nativeSurface is fetched and disposed immediately.
                                                    using (Surface basSurf = extBaseSurf.nativeSurface)
                                                    {
                                                    }

                                                    // ExternalSurfaceDefiniton, spelled as the property
                                                    // is, returns the raw pointer handed to extSurf1
                                                    // below.
                                                    IntPtr extSurfDefinit = extBaseSurf.ExternalSurfaceDefiniton;

                                                    // extSurf1 wraps that pointer. It is set first with
                                                    // the bounded surface's kind ExternalToGeom, then
                                                    // with AcisStandardKind, and asked to own the
                                                    // surface before it is disposed.
                                                    using (ExternalSurface extSurf1 = new ExternalSurface())
                                                    {
                                                        extSurf1.Set(extSurfDefinit, ExternalToGeom);
                                                        extSurf1.Set(extSurfDefinit, ExternalEntityKind.AcisStandardKind);
                                                        extSurf1.SetToOwnSurface();

                                                        ExternalSurface extSurf2 = new ExternalSurface();
                                                        using (extSurf2)
                                                        {
                                                            extSurf2 = extSurf1;
                                                        }
                                                    }

                                                    WriteLine("surf.IsClosedInU() = " + baseSurf.IsClosedInU());
                                                    WriteLine("surf.IsClosedInV() = " + baseSurf.IsClosedInV());

                                                    Interval[] baseEnvInt = baseSurf.GetEnvelope();

                                                    Point2d basePtForParam = new Point2d(1.0, 1.0);

                                                    // Evaluating at UV (1, 1) and mapping the point back
                                                    // with ParameterOf must give (1, 1) again under
                                                    // Point2d ==, so the base surface must invert its
                                                    // own evaluation at that point.
                                                    Point3d basePoint = baseSurf.EvaluatePoint(basePtForParam);
                                                    WriteLine("ptForParamExt = " + basePoint.ToString());

                                                    Point2d basePrm = baseSurf.ParameterOf(basePoint);
                                                    Assert(basePtForParam == basePrm);

                                                    Point3d basePoint1 = new Point3d(2.0, 5.0, 1.0);

                                                    // Distance and closest-point queries on the base
                                                    // surface run only with CheckSpaModeler; their
                                                    // results are printed, not asserted.
                                                    if (TestAux.CheckSpaModeler())
                                                    {
                                                        double dist = baseSurf.DistanceTo(basePoint1);
                                                        WriteLine("DistanceTo {0} = {1}", basePoint1, dist);
                                                        Point3d closest = baseSurf.ClosestPointTo(basePoint1);
                                                        WriteLine("surf.ClosestPointTo({0}) = {1}", basePoint1, closest);

                                                        // GetClosestPointTo returns a PointOnSurface.
                                                        // GetPoint is called both with its own Parameter and
                                                        // without arguments, and only the second result is
                                                        // printed.
                                                        using (PointOnSurface normalPnt = baseSurf.GetClosestPointTo(basePoint1))
                                                        {
                                                            Point3d pnt = normalPnt.GetPoint(normalPnt.Parameter);
                                                            Point3d point3d = normalPnt.GetPoint();

                                                            WriteLine("GetPoint = {0}", point3d);
                                                        }
                                                    }
                                                }

                                                // A new ExternalBoundedSurface wraps the definition
                                                // pointer read earlier, with AcisStandardKind, and
                                                // takes ownership before it is disposed at the end
                                                // of the block.
                                                using (ExternalBoundedSurface extBSurf = new ExternalBoundedSurface())
                                                {
                                                    extBSurf.Set(extSurfDef, ExternalEntityKind.AcisStandardKind);
                                                    extBSurf.SetToOwnSurface();

                                                    ExternalBoundedSurface extBSurf1 = new ExternalBoundedSurface();
                                                    using (extBSurf1)
                                                    {
                                                        extBSurf1 = extBSurf;
                                                    }
                                                }

                                                // baseSurf and baseSurface are disposed here, inside
                                                // the external branch where they were obtained.
                                                baseSurf.Dispose();
                                                baseSurface.Dispose();
                                            }

                                            // From here on the checks apply to every face surface,
                                            // external or not.
                                            WriteLine("surf.IsClosedInU() = " + surf.IsClosedInU());
                                            WriteLine("surf.IsClosedInV() = " + surf.IsClosedInV());

                                            Interval[] envInt = surf.GetEnvelope();

                                            Point2d ptForParam = new Point2d(1.0, 1.0);

                                            // This is the same round trip as for the base surface:
                                            // the point at UV (1, 1) must map back to exactly that
                                            // pair.
                                            Point3d point = surf.EvaluatePoint(ptForParam);
                                            WriteLine("ptForParam = " + point.ToString());

                                            Point2d prm = surf.ParameterOf(point);
                                            Assert(ptForParam == prm);

                                            Point3d point1 = new Point3d(2.0, 5.0, 1.0);

                                            if (TestAux.CheckSpaModeler())
                                            {
                                                double dist = surf.DistanceTo(point1);
                                                WriteLine("DistanceTo {0} = {1}", point1, dist);
                                                Point3d closest = surf.ClosestPointTo(point1);
                                                WriteLine("surf.ClosestPointTo({0}) = {1}", point1, closest);

                                                // In this branch the point at the PointOnSurface
                                                // parameter must equal the ClosestPointTo result for
                                                // (2, 5, 1).
                                                using (PointOnSurface normalPnt = surf.GetClosestPointTo(point1))
                                                {
                                                    Point3d pnt = normalPnt.GetPoint(normalPnt.Parameter);
                                                    Assert(closest == pnt);

                                                    Point3d point2 = normalPnt.GetPoint();

                                                    WriteLine("GetPoint = {0}", point2);
                                                }
                                            }

                                            surf.Dispose();

                                            // pRevSurf is disposed explicitly at the end of each
                                            // face.
                                            pRevSurf.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Driver for ExternalTest, in the same pattern as ExtCurvesTest. It reads Surface.dwg into
        /// db1, runs the check on each entity in the current space with TBRep.Exception logged per
        /// entity, and saves db under the ExternalTest_ prefix.
        /// </summary>
        void ExtTest()
        {
            using (Database db = CreateDatabase(true, true))
            {
                //For read
                string fileForRead = GetFileForRead("Surface.dwg", "*.dwg");
                using (Database db1 = CreateDatabase(false, true))
                {
                    db1.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
                    using (Transaction trans = db1.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db1.CurrentSpaceId, OpenMode.ForRead, false))
                        {
                            foreach (ObjectId objId in pBlkRec)
                            {
                                using (Entity ent = (Entity)trans.GetObject(objId, OpenMode.ForWrite))
                                {
                                    try
                                    {
                                        ExternalTest(ent);
                                    }
                                    catch (TBRep.Exception ex)
                                    {
                                        if (ex.InnerException != null)
                                            WriteToLog(ex.InnerException.Message);
                                        WriteToLog(ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
                SaveAs(db, String.Format("ExternalTest_"));
            }
        }

        /// <summary>
        /// Selects which boundary-representation constructor testBrepCreation calls with a
        /// FullSubentityPath.
        /// </summary>
        enum BrepTypes
        {
            Brep,
            Face,
            Edge,
            Vertex,
            Shell,
            Complex,
            Loop
        }

        /// <summary>
        /// Negative test. It constructs the selected type from pathId and requires the constructor
        /// to throw a TBRep.Exception whose ErrorStatus equals errSt. An exception of another type
        /// is not caught and leaves the method. The constructed object is not kept.
        /// </summary>
        void testBrepCreation(BrepTypes type, FullSubentityPath pathId, ErrorStatus errSt)
        {
            bool res = false;
            try
            {
                switch (type)
                {
                    case BrepTypes.Brep:
                        new Teigha.BoundaryRepresentation.Brep(pathId);
                        break;
                    case BrepTypes.Face:
                        new Teigha.BoundaryRepresentation.Face(pathId);
                        break;
                    case BrepTypes.Edge:
                        new Teigha.BoundaryRepresentation.Edge(pathId);
                        break;
                    case BrepTypes.Vertex:
                        new Teigha.BoundaryRepresentation.Vertex(pathId);
                        break;
                    case BrepTypes.Shell:
                        new Teigha.BoundaryRepresentation.Shell(pathId);
                        break;
                    case BrepTypes.Complex:
                        new Teigha.BoundaryRepresentation.Complex(pathId);
                        break;
                    case BrepTypes.Loop:
                        new Teigha.BoundaryRepresentation.BoundaryLoop(pathId);
                        break;
                }
            }
            catch (Teigha.BoundaryRepresentation.Exception ex)
            {
                // Catching the exception is not enough; its ErrorStatus must also match the
                // expected one.
                Assert(ex.ErrorStatus == errSt);
                res = true;
            }
            // res is set only inside the catch, so this assert fails whenever the constructor
            // returns normally.
            Assert(res == true);
        }

        /// <summary>
        /// Builds eight FullSubentityPath values and checks, for every topology type, which paths
        /// construct and which fail, and with which ErrorStatus. Callers pass the id of a wedge or
        /// a plane surface in arrId and the id of a line in arrIdLn.
        /// </summary>
        void testBrepSubentityCreationByPath(ObjectId[] arrId, ObjectId[] arrIdLn)
        {
            ObjectId[] arrId1 = new ObjectId[0];

            // path1 has no object ids at all. new IntPtr() is a zero index, so path1, path2 and
            // path8 all carry a Null subentity with index 0.
            FullSubentityPath path1 = new FullSubentityPath(arrId1, new SubentityId(SubentityType.Null, new IntPtr()));
            FullSubentityPath path2 = new FullSubentityPath(arrId, new SubentityId(SubentityType.Null, new IntPtr()));
            // path3 differs from path2 only in the index 2 of its Null subentity. path4 to path7
            // name Face 1, Edge 1, Vertex 2 and Class 2 of the same object.
            FullSubentityPath path3 = new FullSubentityPath(arrId, new SubentityId(SubentityType.Null, new IntPtr(2)));
            FullSubentityPath path4 = new FullSubentityPath(arrId, new SubentityId(SubentityType.Face, new IntPtr(1)));
            FullSubentityPath path5 = new FullSubentityPath(arrId, new SubentityId(SubentityType.Edge, new IntPtr(1)));
            FullSubentityPath path6 = new FullSubentityPath(arrId, new SubentityId(SubentityType.Vertex, new IntPtr(2)));
            FullSubentityPath path7 = new FullSubentityPath(arrId, new SubentityId(SubentityType.Class, new IntPtr(2)));
            FullSubentityPath path8 = new FullSubentityPath(arrIdLn, new SubentityId(SubentityType.Null, new IntPtr()));

            // A Brep accepts a Null subentity on a suitable object: path2 and path3 construct. The
            // empty path1 fails with EmptySubentityPath, typed subentities fail with NullPtr, and
            // the line path8 fails with EntityIsNotSolidOrRegion.
            testBrepCreation(BrepTypes.Brep, path1, ErrorStatus.EmptySubentityPath);
            Teigha.BoundaryRepresentation.Brep brep1 = new Teigha.BoundaryRepresentation.Brep(path2);
            Teigha.BoundaryRepresentation.Brep brep2 = new Teigha.BoundaryRepresentation.Brep(path3);
            testBrepCreation(BrepTypes.Brep, path4, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Brep, path5, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Brep, path6, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Brep, path7, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Brep, path8, ErrorStatus.EntityIsNotSolidOrRegion);

            // Face, Edge and Vertex follow one pattern. The whole-object path2 gives OutOfRange
            // and path3 gives NullPtr. The path of the matching type (path4, path5 or path6)
            // constructs, and every other typed path gives NullPtr. path1 and path8 are not tried
            // for these three types.
            testBrepCreation(BrepTypes.Face, path2, ErrorStatus.OutOfRange);
            testBrepCreation(BrepTypes.Face, path3, ErrorStatus.NullPtr);
            Teigha.BoundaryRepresentation.Face face1 = new Teigha.BoundaryRepresentation.Face(path4);
            testBrepCreation(BrepTypes.Face, path5, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Face, path6, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Face, path7, ErrorStatus.NullPtr);

            testBrepCreation(BrepTypes.Edge, path2, ErrorStatus.OutOfRange);
            testBrepCreation(BrepTypes.Edge, path3, ErrorStatus.NullPtr);
            Teigha.BoundaryRepresentation.Edge edge1 = new Teigha.BoundaryRepresentation.Edge(path5);
            testBrepCreation(BrepTypes.Edge, path4, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Edge, path6, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Edge, path7, ErrorStatus.NullPtr);

            testBrepCreation(BrepTypes.Vertex, path2, ErrorStatus.OutOfRange);
            testBrepCreation(BrepTypes.Vertex, path3, ErrorStatus.NullPtr);
            Teigha.BoundaryRepresentation.Vertex vertex1 = new Teigha.BoundaryRepresentation.Vertex(path6);
            testBrepCreation(BrepTypes.Vertex, path4, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Vertex, path5, ErrorStatus.NullPtr);
            testBrepCreation(BrepTypes.Vertex, path7, ErrorStatus.NullPtr);

            // Shell, Complex and BoundaryLoop reject every one of the eight paths with
            // NotSupportedByObject, so none of them can be built from a subentity path.
            testBrepCreation(BrepTypes.Shell, path1, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Shell, path2, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Shell, path3, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Shell, path6, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Shell, path4, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Shell, path5, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Shell, path7, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Shell, path8, ErrorStatus.NotSupportedByObject);

            testBrepCreation(BrepTypes.Complex, path1, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Complex, path2, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Complex, path3, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Complex, path6, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Complex, path4, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Complex, path5, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Complex, path7, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Complex, path8, ErrorStatus.NotSupportedByObject);

            testBrepCreation(BrepTypes.Loop, path1, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Loop, path2, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Loop, path3, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Loop, path6, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Loop, path4, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Loop, path5, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Loop, path7, ErrorStatus.NotSupportedByObject);
            testBrepCreation(BrepTypes.Loop, path8, ErrorStatus.NotSupportedByObject);
        }

        /// <summary>
        /// Appends a wedge and a line to the current space and runs testBrepSubentityCreationByPath
        /// with them. It then runs it again with a PlaneSurface made from a region in place of the
        /// wedge. Both runs expect the same statuses, so the plane surface must behave like the
        /// wedge for every path.
        /// </summary>
        void BrepByPath_9922_Test()
        {
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction trans1 = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord btr1 = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Solid3d sol1 = new Solid3d();
                        sol1.CreateWedge(5.0, 6.0, 7.0);
                        // AppendEntity returns the new ObjectId, which becomes the only element of
                        // the path array; the solid is registered with the transaction right
                        // after.
                        ObjectId[] arrId = new ObjectId[] { btr1.AppendEntity(sol1) };
                        trans1.AddNewlyCreatedDBObject(sol1, true);

                        Line linePath = new Line(new Point3d(2.0, 1.0, 1.0), new Point3d(10.0, 7.0, 1.0));
                        ObjectId[] arrIdLn = new ObjectId[] { btr1.AppendEntity(linePath) };
                        trans1.AddNewlyCreatedDBObject(linePath, true);
                        testBrepSubentityCreationByPath(arrId, arrIdLn);

                        // The polyline is gathered into curves, the input that
                        // Region.CreateFromCurves expects.
                        DBObjectCollection curves = new DBObjectCollection();
                        using (Polyline polyLine = new Polyline())
                        {
                            // Four vertices with zero bulge and zero widths form a 40 by 30
                            // rectangle: (-10, -10), (-10, 20), (30, 20), (30, -10). Setting
                            // Closed makes it one closed boundary.
                            polyLine.AddVertexAt(0, new Point2d(-10.0, -10.0), 0.0, 0.0, 0.0);
                            polyLine.AddVertexAt(1, new Point2d(-10.0, 20.0), 0.0, 0.0, 0.0);
                            polyLine.AddVertexAt(2, new Point2d(30, 20.0), 0.0, 0.0, 0.0);
                            polyLine.AddVertexAt(3, new Point2d(30, -10.0), 0.0, 0.0, 0.0);
                            polyLine.Closed = true;

                            // The polyline is appended and registered before its using block
                            // disposes the managed wrapper.
                            btr1.AppendEntity(polyLine);
                            trans1.AddNewlyCreatedDBObject(polyLine, true);
                            curves.Add(polyLine);
                        }

                        // CreateFromCurves returns a collection and only its first element is
                        // used, so the rectangle is expected to yield at least one region.
                        DBObjectCollection regions = Teigha.DatabaseServices.Region.CreateFromCurves(curves);
                        Teigha.DatabaseServices.Region reg = (Teigha.DatabaseServices.Region)regions[0];
                        btr1.AppendEntity(reg);
                        trans1.AddNewlyCreatedDBObject(reg, true);

                        // The PlaneSurface is built from the same region and appended; its id
                        // becomes the object of the second set of paths.
                        PlaneSurface planeSurface = new PlaneSurface();
                        planeSurface.CreateFromRegion((Teigha.DatabaseServices.Region)regions[0]);
                        ObjectId[] arrId1 = new ObjectId[] { btr1.AppendEntity(planeSurface) };

                        testBrepSubentityCreationByPath(arrId1, arrIdLn);
                    }

                    // Commit keeps the wedge, line, polyline and region in the database.
                    trans1.Commit();
                }
            }
        }

        /// <summary>
        /// Intersects ent with brp through GetLineContainment. The returned array must not be null
        /// and, when bCheckHits is true, must hold exactly iNumHits entries. Each hit is validated,
        /// printed with the Brep entities it reports, and its point is classified again with
        /// GetPointContainment. Callers pass larger counts such as 5 with bCheckHits false, in
        /// which case the number of hits is only printed.
        /// </summary>
        void TestLineContainment(Teigha.BoundaryRepresentation.BrepEntity brp
                            , Teigha.Geometry.LinearEntity3d ent
                            , int iNumHits
                            , bool bCheckHits)
        {
            WriteLine("     LinearEntity3d type - {0}, NumHits - {1}", ent.GetType(), iNumHits);

            // The start and end points are printed only when the entity reports having them.
            if (ent.HasStartPoint)
                WriteLine("StartPoint - {0}", ent.StartPoint);
            if (ent.HasEndPoint)
                WriteLine("EndPoint - {0}", ent.EndPoint);

            // iNumHits is passed to GetLineContainment as the requested number of hits.
            Hit[] hits = brp.GetLineContainment(ent, iNumHits);

            Assert(hits != null);

            if (bCheckHits)
                Assert(hits.Length == iNumHits);

            WriteLine("Number of hits - {0}", hits.Length);

            for (int iHit = 0; iHit < hits.Length; iHit++)
            {
                Teigha.BoundaryRepresentation.Hit pHit = hits[iHit];

                // A freshly returned hit must not report its Brep as changed.
                Assert(pHit.IsBrepChanged == false);

                // The validation level set on the hit must read back unchanged.
                pHit.ValidationLevel = ValidationLevel.TopologyCheck;
                Assert(ValidationLevel.TopologyCheck == pHit.ValidationLevel);

                Assert(pHit.IsNull == false);

                WriteLine("Hit[{0}] = {1}", iHit, pHit.Point);
                WriteLine("Hit[{0}] GetHashCode = {1}", iHit, pHit.GetHashCode());

                // EntityHit and EntityAssociated are disposed after their types are printed.
                // EntityEntered can be null and is checked before use.
                using (BrepEntity pBrp = pHit.EntityHit)
                {
                    WriteLine("BrepEntityHit type - {0}", pBrp.GetType());
                }

                using (BrepEntity pBrp = pHit.EntityAssociated)
                {
                    WriteLine("BrepEntityAssociated type - {0}", pBrp.GetType());
                }

                using (BrepEntity pBrp = pHit.EntityEntered)
                {
                    if (null == pBrp)
                        WriteLine("BrepEntityEntered type - null");
                    else
                    {
                        WriteLine("BrepEntityEntered type - {0}", pBrp.GetType());
                    }
                }

                PointContainment pointCt;

                // The hit point is classified against the whole brp; the returned sub-entity is
                // disposed by the using.
                using (BrepEntity pSubEnBrp = brp.GetPointContainment(pHit.Point, out pointCt))
                    WriteLine("BrepEntity - {0} PointContainment - {1}", pointCt.ToString(), pSubEnBrp.GetType());
            }
            // A blank line separates the output of successive calls.
            WriteLine(" ");
        }

        /// <summary>
        /// Runs only when TestAux.CheckSpaModeler() returns true. It reads tube.dwg and tests point
        /// containment and ray hits on two solids found by handle. It then tests line, ray and
        /// segment hits on a wedge, a translated box and a translated torus created here. The
        /// transaction is committed and the database saved.
        /// </summary>
        void BrHit_10126_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                //*****
                string fileForRead = GetFileForRead("tube.dwg", "*.dwg");

                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(fileForRead, FileShare.Read, false, "");

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            ObjectId id;

                            //****
                            if (db.TryGetObjectId(new Handle(0x196), out id))
                            {
                                // The Brep is built from the solid with that handle, opened for
                                // read. The block is skipped silently if the handle is not in the
                                // drawing.
                                using (Brep brp = new Brep((Solid3d)trans.GetObject(id, OpenMode.ForRead)))
                                {
                                    PointContainment pointCt;

                                    // Two points on the line y = 9, z = 3, at x = 10 and x = 15,
                                    // are classified. The containment and the sub-entity type are
                                    // printed; nothing is asserted.
                                    using (BrepEntity brpCmp = brp.GetPointContainment(new Point3d(10.0, 9.0, 3.0), out pointCt))
                                    {
                                        WriteLine("PointContainment - {0}", pointCt.ToString());

                                        if (brpCmp != null)
                                            WriteLine("BrepEntity - {0} ", brpCmp.GetType());
                                    }
                                    using (BrepEntity brpCmp = brp.GetPointContainment(new Point3d(15.0, 9.0, 3.0), out pointCt))
                                    {
                                        WriteLine("PointContainment - {0}", pointCt.ToString());

                                        if (brpCmp != null)
                                            WriteLine("BrepEntity - {0} ", brpCmp.GetType());
                                    }
                                    // A Ray3d built from two points starts at the first and runs
                                    // through the second, here along +X from (10, 9, 3). Exactly
                                    // four hits are required.
                                    Ray3d ray = new Ray3d(new Point3d(10.0, 9.0, 3.0), new Point3d(30.0, 9.0, 3.0));

                                    //****** For debug only
                                    Line line = new Line(new Point3d(10.0, 9.0, 3.0), new Point3d(30.0, 9.0, 3.0));
                                    // The Line with the same points is appended so the ray's path
                                    // can be seen in the saved drawing; the containment test does
                                    // not use it.
                                    btr.AppendEntity(line);
                                    trans.AddNewlyCreatedDBObject(line, true);

                                    TestLineContainment(brp, ray, 4, true);
                                }
                            }
                            //***************
                            if (db.TryGetObjectId(new Handle(0x1C9), out id))
                            {
                                using (Brep brp = new Brep((Solid3d)trans.GetObject(id, OpenMode.ForRead)))
                                {
                                    Ray3d ray = new Ray3d(new Point3d(0.0, 26.0, 3.0), new Point3d(50.0, 26.0, 3.0));

                                    //****** For debug only
                                    Line line = new Line(new Point3d(0.0, 26.0, 3.0), new Point3d(50.0, 26.0, 3.0));
                                    btr.AppendEntity(line);
                                    trans.AddNewlyCreatedDBObject(line, true);

                                    // Four hits are required on the whole solid along y = 26, z =
                                    // 3, and then exactly two on its Face 1 alone, built from a
                                    // FullSubentityPath with the same ObjectId.
                                    TestLineContainment(brp, ray, 4, true);

                                    ObjectId[] arrId = new ObjectId[] { id };

                                    using (Face face = new Face(new FullSubentityPath(arrId, new SubentityId(SubentityType.Face, new IntPtr(1)))))
                                    {
                                        TestLineContainment(face, ray, 2, true);
                                    }
                                }
                            }

                            //****
                            Solid3d sol1 = new Solid3d();
                            // The 5 by 6 by 7 wedge is appended and registered before the Brep
                            // below is built from it.
                            sol1.CreateWedge(5.0, 6.0, 7.0);
                            btr.AppendEntity(sol1);
                            trans.AddNewlyCreatedDBObject(sol1, true);
                            using (Brep brp = new Brep(sol1))
                            {
                                Line3d line = new Line3d(new Point3d(-1.0, -1.0, 0.0), new Point3d(1.0, 1.0, 0.0));

                                Point3dCollection pnts = new Point3dCollection();
                                pnts.Add(new Point3d(0.0, 0.0, 0.0));
                                pnts.Add(new Point3d(-1.0, -1.0, 0.0));

                                // The infinite line through (-1, -1, 0) and (1, 1, 0) must give
                                // exactly 2 hits when 2 are requested; with 5 requested the count
                                // is only printed.
                                TestLineContainment(brp, line, 2, true);
                                TestLineContainment(brp, line, 5, false);

                                line.Dispose();

                                //***
                                Ray3d rayInner = new Ray3d(new Point3d(-4.0, 0.0, 0.0), new Point3d(5.0, 0.0, 0.0));
                                // A ray starting at (-4, 0, 0) and pointing along +X must hit
                                // exactly twice.
                                TestLineContainment(brp, rayInner, 2, true);
                                rayInner.Dispose();

                                //****
                                rayInner = new Ray3d(new Point3d(-1.0, -1.0, 0.0), new Point3d(1.0, 1.0, 0.0));
                                // The ray from (-1, -1, 0) through (1, 1, 0) is tried with
                                // requests of 2, 1 and 5; only the request of 2 has its count
                                // asserted.
                                TestLineContainment(brp, rayInner, 2, true);

                                TestLineContainment(brp, rayInner, 1, false);
                                TestLineContainment(brp, rayInner, 5, false);

                                rayInner.Dispose();

                                //****
                                LineSegment3d segmInner = new LineSegment3d(new Point3d(-1.0, -1.0, 0.0), new Point3d(1.0, 1.0, 0.0));
                                // Both bounded segments, (-1, -1, 0) to (1, 1, 0) and (-2, -2, 0)
                                // to (-1, -1, 0), must give exactly 2 hits when 2 are requested.
                                TestLineContainment(brp, segmInner, 2, true);

                                TestLineContainment(brp, segmInner, 5, false);

                                segmInner.Dispose();

                                segmInner = new LineSegment3d(new Point3d(-2.0, -2.0, 0.0), new Point3d(-1.0, -1.0, 0.0));
                                TestLineContainment(brp, segmInner, 2, true);
                                TestLineContainment(brp, segmInner, 5, false);

                                segmInner.Dispose();

                                //******
                                segmInner = new LineSegment3d(new Point3d(-4.0, -4.0, 0.0), new Point3d(1.0, 1.0, 0.0));
                                // The longer segment from (-4, -4, 0) to (1, 1, 0) is only
                                // printed, with a request of 5.
                                TestLineContainment(brp, segmInner, 5, false);

                                segmInner.Dispose();
                            }

                            //************************
                            Solid3d sol = new Solid3d();
                            sol.CreateBox(2.0, 2.0, 2.0);
                            btr.AppendEntity(sol);
                            trans.AddNewlyCreatedDBObject(sol, true);

                            // The 2 by 2 by 2 box is moved 10 units along X, so the segments below
                            // are placed around x = 10.
                            sol.TransformBy(Matrix3d.Displacement(new Vector3d(10.0, 0.0, 0.0)));

                            using (Teigha.BoundaryRepresentation.Brep brp = new Teigha.BoundaryRepresentation.Brep(sol))
                            {
                                // All four segments on the moved box request 5 hits and leave the
                                // count unchecked. The first two run diagonally through the box;
                                // the last two run along X from 8 to 12 at y = 1, with z = 1 and z
                                // = 0.
                                LineSegment3d segmInner = new LineSegment3d(new Point3d(9.0, -1.0, -1.0), new Point3d(11.0, 1.0, 1.0));
                                TestLineContainment(brp, segmInner, 5, false);

                                //***
                                segmInner = new LineSegment3d(new Point3d(8.0, -1.0, -1.0), new Point3d(12.0, 1.0, 1.0));
                                TestLineContainment(brp, segmInner, 5, false);

                                //***
                                segmInner = new LineSegment3d(new Point3d(8.0, 1.0, 1.0), new Point3d(12.0, 1.0, 1.0));
                                TestLineContainment(brp, segmInner, 5, false);

                                segmInner = new LineSegment3d(new Point3d(8.0, 1.0, 0.0), new Point3d(12.0, 1.0, 0.0));
                                TestLineContainment(brp, segmInner, 5, false);
                            }

                            //************************
                            Solid3d sol2 = new Solid3d();
                            // The torus is created with 3.0 and 2.0, moved 10 units along Y, and
                            // cut by a segment along y = 10 from x = -10 to x = 10.
                            sol2.CreateTorus(3.0, 2.0);
                            btr.AppendEntity(sol2);
                            trans.AddNewlyCreatedDBObject(sol2, true);

                            sol2.TransformBy(Matrix3d.Displacement(new Vector3d(0.0, 10.0, 0.0)));

                            using (Brep brp = new Brep(sol2))
                            {
                                LineSegment3d segmInner = new LineSegment3d(new Point3d(-10.0, 10.0, 0.0), new Point3d(10.0, 10.0, 0.0));
                                TestLineContainment(brp, segmInner, 5, false);
                            }
                        }
                        // Commit keeps the created solids and the helper lines, which SaveAs then
                        // writes to the output.
                        trans.Commit();
                    }
                    //***************
                    // Save the database with current 
                    //    name to temp directory
                    //***************
                    SaveAs(db, String.Format("BrHit_10126_"));
                }
            }
        }

        /// <summary>
        /// Walks the topology like BrepDump but inspects only the face whose running number equals
        /// faceIndx. For that face's ExternalBoundedSurface it prints type flags and envelopes and
        /// checks the underlying surface class name against strTypeName. The name is checked
        /// through BaseSurface when the surface is not external, and through the native surface of
        /// ExternalBaseSurface.
        /// </summary>
        public void BrepDump_10340(Entity ent, int faceIndx, string strTypeName)
        {
            Brep brep = new Brep(ent);

            using (brep)
            {
                int cCnt = 0;
                using (BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        //***************
                        // Complex level
                        //
                        Complex comp = complexEn.Current;
                        WriteLine("  Complex number {0}", ++cCnt);

                        int sCnt = 0;
                        using (ComplexShellEnumerator shellEn = comp.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                //***************
                                // Shell level
                                //
                                Shell shell = shellEn.Current;

                                WriteLine("    Shell number {0}", ++sCnt);

                                int fCnt = 0;
                                Complex shellComplex = shell.Complex;
                                using (ShellFaceEnumerator faceEn = shell.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        //***************
                                        //    Face level
                                        //
                                        Face face = faceEn.Current;
                                        WriteLine("      Face number {0}", ++fCnt);

                                        // faceIndx is 1-based and counted per shell: fCnt is
                                        // incremented before the comparison and reset for every
                                        // shell, so faceIndx 1 selects the first face of each
                                        // shell.
                                        if (fCnt == faceIndx)
                                        {
                                            Surface pS = face.Surface;
                                            // A selected face whose surface is not an
                                            // ExternalBoundedSurface produces no output and no
                                            // assertion.
                                            if (pS is ExternalBoundedSurface)
                                            {
                                                ExternalBoundedSurface extBSurf = (pS as ExternalBoundedSurface);
                                                bool bTmp = extBSurf.IsExternalSurface;
                                                WriteLine("        extBSurf.IsExternalSurface {0}", extBSurf.IsExternalSurface);
                                                WriteLine("        extBSurf.IsNurbs {0}", extBSurf.IsNurbs);
                                                WriteLine("        extBSurf.IsPlane {0}", extBSurf.IsPlane);
                                                WriteLine("        extBSurf.IsSphere {0}", extBSurf.IsSphere);
                                                WriteLine("        extBSurf.IsTorus {0}", extBSurf.IsTorus);
                                                WriteLine("        extBSurf.IsCylinder {0}", extBSurf.IsCylinder);
                                                WriteLine("        extBSurf.IsCone {0}", extBSurf.IsCone);
                                                WriteLine("        extBSurf.IsEllipCone {0}", extBSurf.IsEllipCone);
                                                WriteLine("        extBSurf.IsEllipCylinder {0}", extBSurf.IsEllipCylinder);

                                                // Envelope entries 0 and 1 are printed as the two
                                                // parameter ranges of the bounded surface.
                                                Interval[] intrv = extBSurf.GetEnvelope();
                                                WriteLine("        intervBound LowerBound {0} UpperBound {1}", intrv[0].LowerBound, intrv[0].UpperBound);
                                                WriteLine("        intervBound LowerBound {0} UpperBound {1}", intrv[1].LowerBound, intrv[1].UpperBound);

                                                // Only a surface that is not external has its
                                                // BaseSurface compared with strTypeName.
                                                // GetType().Name is the class name without
                                                // namespace, e.g. "Plane".
                                                if (!extBSurf.IsExternalSurface)
                                                {
                                                    Surface surface = extBSurf.BaseSurface;
                                                    Assert(strTypeName == surface.GetType().Name);

                                                    Interval[] intrvBase = surface.GetEnvelope();
                                                    WriteLine("        intervBaseBound LowerBound {0} UpperBound {1}", intrvBase[0].LowerBound, intrvBase[0].UpperBound);
                                                    WriteLine("        intervBaseBound LowerBound {0} UpperBound {1}", intrvBase[1].LowerBound, intrvBase[1].UpperBound);
                                                }

                                                Surface baseSurf = extBSurf.ExternalBaseSurface;
                                                if (baseSurf is ExternalSurface)
                                                {
                                                    ExternalSurface extSurf = (baseSurf as ExternalSurface);

                                                    WriteLine("          ExternalSurface.IsNativeSurface {0}", extSurf.IsNativeSurface);
                                                    // IsNativeSurface of the base surface must be the
                                                    // opposite of IsExternalSurface of the bounded
                                                    // surface.
                                                    Assert(extSurf.IsNativeSurface != extBSurf.IsExternalSurface);

                                                    WriteLine("          ExternalSurface.IsNurbSurface {0}", extSurf.IsNurbSurface);
                                                    WriteLine("          ExternalSurface.IsPlane {0}", extSurf.IsPlane);
                                                    WriteLine("          ExternalSurface.IsSphere {0}", extSurf.IsSphere);
                                                    WriteLine("          ExternalSurface.IsTorus {0}", extSurf.IsTorus);
                                                    WriteLine("          ExternalSurface.IsCylinder {0}", extSurf.IsCylinder);
                                                    WriteLine("          ExternalSurface.IsCone {0}", extSurf.IsCone);

                                                    Interval[] intrv1 = extSurf.GetEnvelope();
                                                    WriteLine("        intervBound LowerBound {0} UpperBound {1}", intrv1[0].LowerBound, intrv1[0].UpperBound);
                                                    WriteLine("        intervBound LowerBound {0} UpperBound {1}", intrv1[1].LowerBound, intrv1[1].UpperBound);

                                                    // A native base surface must again report
                                                    // strTypeName as its class name.
                                                    if (extSurf.IsNativeSurface)
                                                    {
                                                        Surface baseS = extSurf.nativeSurface;
                                                        Assert(strTypeName == baseS.GetType().Name);

                                                        Interval[] intrv2 = baseS.GetEnvelope();
                                                        WriteLine("        intervBase LowerBound {0} UpperBound {1}", intrv2[0].LowerBound, intrv2[0].UpperBound);
                                                        WriteLine("        intervBase LowerBound {0} UpperBound {1}", intrv2[1].LowerBound, intrv2[1].UpperBound);
                                                    }
                                                    WriteLine("          ExternalSurface.IsEllipCone {0}", extSurf.IsEllipCone);
                                                    WriteLine("          ExternalSurface.IsEllipCylinder {0}", extSurf.IsEllipCylinder);

                                                    // Two separate checks follow on strTypeName: the
                                                    // first covers the elliptical cylinder and cone, the
                                                    // second plane, NURBS, cone and cylinder. Any other
                                                    // name gets no flag assertion, and both the bounded
                                                    // surface and its external base must set the
                                                    // matching flag.
                                                    if ("EllipticalCylinder" == strTypeName)
                                                    {
                                                        Assert(extBSurf.IsEllipCylinder);
                                                        Assert(extSurf.IsEllipCylinder);
                                                    }
                                                    else
                                                        if ("EllipticalCone" == strTypeName)
                                                        {
                                                            Assert(extBSurf.IsEllipCone);
                                                            Assert(extSurf.IsEllipCone);
                                                        }

                                                    if ("Plane" == strTypeName)
                                                    {
                                                        Assert(extBSurf.IsPlane);
                                                        Assert(extSurf.IsPlane);
                                                    }
                                                    else
                                                        if ("NurbSurface" == strTypeName)
                                                        {
                                                            Assert(extBSurf.IsNurbs);
                                                            Assert(extSurf.IsNurbSurface);
                                                        }
                                                        else
                                                            if ("Cone" == strTypeName)
                                                            {
                                                                Assert(extBSurf.IsCone);
                                                                Assert(extSurf.IsCone);
                                                            }
                                                            else
                                                                if ("Cylinder" == strTypeName)
                                                                {
                                                                    Assert(extBSurf.IsCylinder);
                                                                    Assert(extSurf.IsCylinder);
                                                                }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only with CheckSpaModeler. It reads primitives.dwg and, for three solids looked up
        /// by handle, checks chosen faces against expected surface class names through
        /// BrepDump_10340. Each call builds and disposes its own Brep, so faces are numbered afresh
        /// every time.
        /// </summary>
        void ElipConeCylinder_10340_Test()
        {
            if (TestAux.CheckSpaModeler())
            {

                string fileForRead = GetFileForRead("primitives.dwg", "*.dwg");

                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(fileForRead, FileShare.Read, false, "");

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            ObjectId id;

                            //****
                            if (db.TryGetObjectId(new Handle(0x1CB), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    // Faces 1 and 2 of this solid are expected to be NurbSurface,
                                    // and faces 3 and 4 EllipticalCylinder.
                                    BrepDump_10340(ent, 1, "NurbSurface");
                                    BrepDump_10340(ent, 2, "NurbSurface");
                                    BrepDump_10340(ent, 3, "EllipticalCylinder");
                                    BrepDump_10340(ent, 4, "EllipticalCylinder");
                                }
                            }

                            if (db.TryGetObjectId(new Handle(0x187), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    BrepDump_10340(ent, 1, "Cylinder");
                                    BrepDump_10340(ent, 2, "Plane");
                                    BrepDump_10340(ent, 3, "Plane");
                                }
                            }
                            //****
                            if (db.TryGetObjectId(new Handle(0x183), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    BrepDump_10340(ent, 1, "Cone");
                                    BrepDump_10340(ent, 2, "Plane");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first face of every shell of ent and, when its surface is an
        /// ExternalBoundedSurface, checks IsOn for ptTest. The overload returning UV parameters and
        /// the plain overload must agree, and both must equal bTestResult. Other faces and other
        /// surface types are not tested.
        /// </summary>
        public void ExternalBoundedSurface_isOn(Entity ent, Point3d ptTest, bool bTestResult)
        {
            Brep brep = new Brep(ent);

            using (brep)
            {
                BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator();
                while (complexEn.MoveNext())
                {
                    ComplexShellEnumerator shellEn = complexEn.Current.Shells.GetEnumerator();
                    while (shellEn.MoveNext())
                    {
                        //***************
                        // Shell level
                        //
                        Shell shell = shellEn.Current;

                        // cnt restarts for each shell, so "cnt == 1" picks the first face of each
                        // shell, not only of the whole Brep.
                        int cnt = 0;
                        ShellFaceEnumerator faceEn = shell.Faces.GetEnumerator();
                        while (faceEn.MoveNext())
                        {
                            Face face = faceEn.Current;

                            cnt++;
                            if (cnt == 1)
                            {
                                using (Surface pSurf = face.Surface)
                                {
                                    if (pSurf is ExternalBoundedSurface)
                                    {
                                        ExternalBoundedSurface pXtrSurf = pSurf as ExternalBoundedSurface;
                                        Point2d params1 = new Point2d();

                                        // params1 receives the UV parameters through the ref
                                        // argument; it is printed along with the result.
                                        bool bOn = pXtrSurf.IsOn(ptTest, ref params1);
                                        Assert(pXtrSurf.IsOn(ptTest) == bOn);

                                        Assert(bTestResult == bOn);
                                        WriteLine("IsOn({0}) = {1},  {2}", ptTest, bOn, params1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Under CheckSpaModeler, reads sat_obj.dwg and probes IsOn on the first face of several
        /// solids and surfaces found by handle. Each probe point lies just on or just off the face.
        /// The expected results bracket the tolerance: moving a coordinate by about 1e-11 keeps the
        /// point on, and moving it by about 1e-9 takes it off.
        /// </summary>
        void ExternalBoundedSurface_isOn_10733_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                //*****
                string fileForRead = GetFileForRead("sat_obj.dwg", "*.dwg");

                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            ObjectId id;

                            //*****
                            if (db.TryGetObjectId(new Handle(0x27E), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    // For this solid x = 1300 is on and 1301 and 1299 are off.
                                    // 1300.00000000001 and 1299.99999999999 (±1e-11) are on, while
                                    // 1300.000000001 and 1299.999999999 (±1e-9) are off.
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1300.0, 2200.0, 0.0), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1301.0, 2200.0, 0.0), false);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1299.0, 2200.0, 0.0), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1300.00000000001, 2200.0, 0.0), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1300.000000001, 2200.0, 0.0), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1299.99999999999, 2200.0, 0.0), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1299.999999999, 2200.0, 0.0), false);
                                }
                            }

                            //************
                            if (db.TryGetObjectId(new Handle(0x2C3), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    // Both x = 1850 and x = 1950 are on, with the same pattern
                                    // around each: ±1e-11 on, ±1e-9 off.
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1850.0, 2500.0, 0.0), true);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1950.0, 2500.0, 0.0), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1950.00000000001, 2500.0, 0.0), true);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1950.000000001, 2500.0, 0.0), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1949.99999999999, 2500.0, 0.0), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1949.999999999, 2500.0, 0.0), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1850.00000000001, 2500.0, 0.0), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1850.000000001, 2500.0, 0.0), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1849.99999999999, 2500.0, 0.0), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1849.999999999, 2500.0, 0.0), false);
                                }
                            }

                            //*********
                            if (db.TryGetObjectId(new Handle(0x326), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    // The same pattern at full precision: 1696.7536134843 is on,
                                    // 1696.7536134853 and 1696.7536134833001 (±1e-9) are off, and
                                    // 1696.75361348431 and 1696.75361348429 (±1e-11) are on.
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1696.7536134843, 2099.30890698, 46.749128772), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1696.7536134853, 2099.30890698, 46.749128772), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1696.75361348431, 2099.30890698, 46.749128772), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1696.7536134833001, 2099.30890698, 46.749128772), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1696.75361348429, 2099.30890698, 46.749128772), true);
                                }
                            }

                            //*********
                            if (db.TryGetObjectId(new Handle(0x31C), out id))
                            {
                                // Here the entity is a NurbSurface database object rather than a
                                // solid. The same pattern applies along x around 1461.8330175002:
                                // ±1e-9 off, ±1e-11 on.
                                using (Teigha.DatabaseServices.NurbSurface ent = (Teigha.DatabaseServices.NurbSurface)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1461.8330175002, 2485.8151185735, 64.827584432), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1461.8330175012, 2485.8151185735, 64.827584432), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1461.83301750021, 2485.8151185735, 64.827584432), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1461.8330174992, 2485.8151185735, 64.827584432), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1461.83301750019, 2485.8151185735, 64.827584432), true);
                                }
                            }

                            //**********
                            if (db.TryGetObjectId(new Handle(0x240), out id))
                            {
                                using (Teigha.DatabaseServices.Surface ent = (Teigha.DatabaseServices.Surface)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    // Here the offset is in Z around z = 0: ±1e-9 is off and
                                    // ±1e-11 is on.
                                    ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, 0.0), true);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, 0.000000001), false);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, 0.00000000001), true);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, -0.000000001), false);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, -0.00000000001), true);
                                }
                            }

                            //************
                            if (db.TryGetObjectId(new Handle(0x3BF), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1487.8593052256, 1752.2428802662, 46.749128772), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1487.8593052266, 1752.2428802662, 46.749128772), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1487.8593052256101, 1752.2428802662, 46.749128772), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1487.8593052246001, 1752.2428802662, 46.749128772), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1487.85930522559, 1752.2428802662, 46.749128772), true);
                                }
                            }

                            //*********
                            if (db.TryGetObjectId(new Handle(0x3C7), out id))
                            {
                                using (Teigha.DatabaseServices.Surface ent = (Teigha.DatabaseServices.Surface)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1794.2854003302, 1809.8202974799, 64.827584432), true);
                                    ExternalBoundedSurface_isOn(ent, new Point3d(1794.2854003312, 1809.8202974799, 64.827584432), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1794.28540033021, 1809.8202974799, 64.827584432), true);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1794.2854003292, 1809.8202974799, 64.827584432), false);

                                    ExternalBoundedSurface_isOn(ent, new Point3d(1794.28540033019, 1809.8202974799, 64.827584432), true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints the two vertex points of each edge in each loop of each face. The points are
        /// transformed by the matrix from HasTransformation when that call returns true, and
        /// printed as stored otherwise. Faces are taken directly from Brep.Faces rather than
        /// through complexes and shells.
        /// </summary>
        void Brep_HasTransformation(Entity ent)
        {
            using (Brep br = new Brep(ent))
            {
                Matrix3d trans;
                // trans is filled by HasTransformation through ref; its value is used only when
                // that call returns true.
                trans = new Matrix3d();

                bool by = false;

                by = br.HasTransformation(ref trans);

                using (BrepFaceEnumerator fEn = br.Faces.GetEnumerator())
                    while (fEn.MoveNext())
                        using (FaceLoopEnumerator lpEn = fEn.Current.Loops.GetEnumerator())
                            while (lpEn.MoveNext())
                            {
                                BoundaryLoop lp = lpEn.Current;
                                // i restarts for each loop, so edge numbers are relative to their
                                // loop.
                                int i = 0;
                                using (LoopEdgeEnumerator eEn = lp.Edges.GetEnumerator())
                                    while (eEn.MoveNext())
                                    {
                                        Edge edge = eEn.Current;
                                        WriteLine("Edge{0}", i++);
                                        if (by)
                                        {
                                            // Point3d.TransformBy returns a new point; the vertex
                                            // itself is not changed.
                                            WriteLine("Vertex1{0}", edge.Vertex1.Point.TransformBy(trans));
                                            WriteLine("Vertex2{0}", edge.Vertex2.Point.TransformBy(trans));
                                        }
                                        else
                                        {
                                            WriteLine("Vertex1{0}", edge.Vertex1.Point);
                                            WriteLine("Vertex2{0}", edge.Vertex2.Point);
                                        }
                                    }
                            }
            }
        }

        /// <summary>
        /// Driver that reads S2000HD_3PH_10x20.dwg into db1 and runs Brep_HasTransformation on each
        /// entity in its current space, logging TBRep.Exception per entity.
        /// </summary>
        void Brep_HasTransformation_11634_Test()
        {
            using (Database db = CreateDatabase(true, true))
            {
                //****
                string fileForRead = GetFileForRead("S2000HD_3PH_10x20.dwg", "*.dwg");

                using (Database db1 = CreateDatabase(false, true))
                {
                    db1.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                    using (Transaction trans = db1.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db1.CurrentSpaceId, OpenMode.ForRead, false))
                        {
                            foreach (ObjectId objId in pBlkRec)
                            {
                                using (Entity ent = (Entity)trans.GetObject(objId, OpenMode.ForWrite))
                                {
                                    try
                                    {
                                        Brep_HasTransformation(ent);
                                    }
                                    catch (TBRep.Exception ex)
                                    {
                                        if (ex.InnerException != null)
                                            WriteToLog(ex.InnerException.Message);
                                        WriteToLog(ex.Message);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        //***
        void CheckEntity(Database database, Handle hdl, bool bAssert)
        {
            // Runs Brep.CheckEntity on the solid with handle hdl and requires the result to equal
            // bAssert. If the handle is not found, nothing is checked and the transaction is still
            // committed.
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                ObjectId id;
                if (database.TryGetObjectId(hdl, out id))
                    using (Solid3d sol = (Solid3d)trans.GetObject(id, OpenMode.ForWrite))
                    {
                        Brep brep = new Brep(sol);
                        using (brep)
                        {
                            bool ret = brep.CheckEntity();
                            WriteLine("CheckEntity - {0}", ret);
                            Assert(bAssert == ret);
                        }
                    }

                trans.Commit();
            }
        }

        /// <summary>
        /// Reads regionsTest_one_24OC.dwg and, only with CheckSpaModeler, expects CheckEntity to
        /// return false for one solid and true for three others. Each solid is looked up by handle
        /// in its own transaction.
        /// </summary>
        void CheckEntity_Test()
        {
            using (Database database = CreateDatabase(false, false))
            {
                string fileForRead = GetFileForRead("regionsTest_one_24OC.dwg", "*.dwg");
                database.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                if (TestAux.CheckSpaModeler())
                {
                    CheckEntity(database, new Handle(0x252), false);
                    CheckEntity(database, new Handle(0x253), true);
                    CheckEntity(database, new Handle(0x254), true);
                    CheckEntity(database, new Handle(0x2BF), true);
                }
            }
        }

        /// <summary>
        /// Finds the vertex, face or edge of brep whose subentity id equals subentityId by a linear
        /// search over the matching enumerator. On a match it prints the point, surface or curve
        /// and highlights that subentity on solid. A type other than these three, or an id with no
        /// match, does nothing.
        /// </summary>
        void GetSubentity_11990(Brep brep, SubentityId subentityId, Solid3d solid)
        {
            switch (subentityId.Type)
            {
                case SubentityType.Vertex:
                    using (BrepVertexEnumerator vertEnum = brep.Vertices.GetEnumerator())
                        while (vertEnum.MoveNext())
                        {
                            BrepEntity vert = vertEnum.Current;
                            // SubentityId equality is used here, so both the type and the index
                            // must match.
                            if (subentityId == vert.SubentityPath.SubentId)
                            {
                                Point3d point = (vert as Vertex).Point;
                                WriteLine("Point: {0}", point);
                                solid.Highlight(vert.SubentityPath, true);
                                // This break only leaves the while loop; the break after the using
                                // then leaves the switch case.
                                break;
                            }
                        }
                    break;

                case SubentityType.Face:
                    using (BrepFaceEnumerator faceEnum = brep.Faces.GetEnumerator())
                        while (faceEnum.MoveNext())
                        {
                            BrepEntity face = faceEnum.Current;
                            if (subentityId == face.SubentityPath.SubentId)
                            {
                                Surface surf = (face as Face).Surface;
                                WriteLine("Surface: {0}", surf);
                                solid.Highlight(face.SubentityPath, true);
                                break;
                            }
                        }
                    break;

                case SubentityType.Edge:
                    using (BrepEdgeEnumerator edgeEnum = brep.Edges.GetEnumerator())
                        while (edgeEnum.MoveNext())
                        {
                            BrepEntity edge = edgeEnum.Current;
                            if (subentityId == edge.SubentityPath.SubentId)
                            {
                                Curve3d curv = (edge as Edge).Curve;
                                WriteLine("Curve: {0}", curv);
                                solid.Highlight(edge.SubentityPath, true);
                                break;
                            }
                        }
                    break;
            }
        }
        //***
        void GetSubentity_11990_Test()
        {
            // Under CheckSpaModeler, builds a Brep for the solid with handle 0x23D from a path
            // with a Null subentity and index 0, then asks for Face 3, Edge 3 and Vertex 3 of it.
            using (Database database = CreateDatabase(false, false))
            {
                string fileForRead = GetFileForRead("box_test.dwg", "*.dwg");
                database.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                if (TestAux.CheckSpaModeler())
                {
                    using (Transaction trans = database.TransactionManager.StartTransaction())
                    {
                        ObjectId[] arrId = new ObjectId[1];
                        ObjectId id;
                        if (database.TryGetObjectId(new Handle(0x23D), out id))
                        {
                            Solid3d solid = (Solid3d)trans.GetObject(id, OpenMode.ForRead);
                            arrId[0] = id;
                            using (Brep brep1 = new Brep(new FullSubentityPath(arrId, new SubentityId(SubentityType.Null, new IntPtr()))))
                            {
                                GetSubentity_11990(brep1, new SubentityId(SubentityType.Face, new IntPtr(3)), solid);
                                GetSubentity_11990(brep1, new SubentityId(SubentityType.Edge, new IntPtr(3)), solid);
                                GetSubentity_11990(brep1, new SubentityId(SubentityType.Vertex, new IntPtr(3)), solid);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks complex, shell, face, loop and edge like BrepDump. For each edge it prints the
        /// vertices and loop orientation, then reads the coedge data exposed by LoopEdgeEnumerator:
        /// OrientedCurve, ParamCurveAsNurb and ParamCurve. Any exception in a face's loops is
        /// caught by the bare catch, and the next face is processed.
        /// </summary>
        public static void BrepDump_12439(Entity ent)
        {
            Brep brep = new Brep(ent);

            using (brep)
            {
                using (BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        //***************
                        // Complex level
                        //
                        Complex comp = complexEn.Current;

                        using (ComplexShellEnumerator shellEn = comp.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                //***************
                                // Shell level
                                //
                                Shell shell = shellEn.Current;

                                // fCnt is reset for each shell, and eCnt below for each loop.
                                int fCnt = 0;
                                using (ShellFaceEnumerator faceEn = shell.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        //***************
                                        //    Face level
                                        //
                                        Face face = faceEn.Current;

                                        WriteLine("      Face number {0}", ++fCnt);

                                        try
                                        {
                                            //***************
                                            //   Loops level
                                            //
                                            using (FaceLoopEnumerator loopEn = face.Loops.GetEnumerator())
                                            {
                                                while (loopEn.MoveNext())
                                                {
                                                    BoundaryLoop loop = loopEn.Current;

                                                    //******************
                                                    //    Edges level
                                                    //
                                                    int eCnt = 0;
                                                    LoopEdgeEnumerator edgeEn = loop.Edges.GetEnumerator();
                                                    while (edgeEn.MoveNext())
                                                    {
                                                        Edge edge = edgeEn.Current;
                                                        bool sameDir = edgeEn.IsEdgeOrientToLoop;
                                                        WriteLine("          Edge number {0}: \n          Vertex 1: {1},  Vertex 2: {2}\n" +
                                                                  "   IsEdgeOrientToLoop: {3}",
                                                                  ++eCnt, edge.Vertex1.Point, edge.Vertex2.Point,
                                                                  sameDir);

                                                        // These three properties belong to the enumerator,
                                                        // not the Edge, because they describe the edge as
                                                        // used in the current loop; the test only reads
                                                        // them.
                                                        Curve3d nCurve = edgeEn.OrientedCurve;
                                                        var nCurveCopy = edgeEn.ParamCurveAsNurb;
                                                        var paramCurve = edgeEn.ParamCurve;
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            WriteLine("\n   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads Solids.dwg and runs BrepDump_12439 on every entity in the current space, logging
        /// TBRep.Exception per entity. The transaction ends by disposal, without commit or abort.
        /// </summary>
        void Coedge_methods_12439_Test()
        {
            string fileForRead = GetFileForRead("Solids.dwg", "*.dwg");

            using (Database db = CreateDatabase(false, true))
            {
                db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead, false))
                    {
                        foreach (ObjectId objId in pBlkRec)
                        {
                            using (Entity ent = (Entity)trans.GetObject(objId, OpenMode.ForWrite))
                            {
                                try
                                {
                                    BrepDump_12439(ent);
                                }
                                catch (TBRep.Exception ex)
                                {
                                    if (ex.InnerException != null)
                                        WriteToLog(ex.InnerException.Message);
                                    WriteToLog(ex.Message);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each face, reports the curve type of the first edge of the first loop. For an
        /// ExternalCurve3d it prints the type of its native curve, otherwise the curve's own type.
        /// The two breaks limit the walk to that one edge per face.
        /// </summary>
        void SurfaceCurve2dTo3d(Entity ent)
        {
            Brep brep = new Brep(ent);

            using (brep)
            {
                using (BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        using (ComplexShellEnumerator shellEn = complexEn.Current.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                using (ShellFaceEnumerator faceEn = shellEn.Current.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        Face face = faceEn.Current;

                                        BoundaryLoop firstLoop = face.Loops.GetEnumerator().Current;
                                        using (FaceLoopEnumerator loopEn = face.Loops.GetEnumerator())
                                        {
                                            while (loopEn.MoveNext())
                                            {
                                                using (LoopEdgeEnumerator edgeEn = loopEn.Current.Edges.GetEnumerator())
                                                {
                                                    while (edgeEn.MoveNext())
                                                    {
                                                        Curve3d curv = edgeEn.Current.Curve;
                                                        // An ExternalCurve3d is unwrapped through
                                                        // NativeCurve, so the printed type is the geometry
                                                        // behind the wrapper.
                                                        if (curv is ExternalCurve3d)
                                                        {
                                                            ExternalCurve3d extCurv = (curv as ExternalCurve3d);

                                                            using (Curve3d nativeCurv = extCurv.NativeCurve)
                                                            {
                                                                WriteLine("Curve type = " + nativeCurv.GetType().ToString());
                                                            }

                                                            extCurv.Dispose();
                                                        }
                                                        else
                                                            WriteLine("Curve type = " + curv.GetType().ToString());

                                                        // curv is disposed for every edge examined, external
                                                        // or not.
                                                        curv.Dispose();

                                                        break;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads 50101321.dwg twice and runs SurfaceCurve2dTo3d on the entity with handle 0x1C1.
        /// The first pass is labelled ModelerGeometry. The second runs after that module has been
        /// asked to unload and only when CheckSpaModeler returns true, labelled SpaModeler. Each
        /// pass aborts its transaction.
        /// </summary>
        void SurfaceCurve2dTo3d_12562_Test(string fileForRead)
        {
            string fileForRead1 = GetFileForRead("50101321.dwg", "*.dwg");

            using (Database db = CreateDatabase(false, true))
            {
                db.ReadDwgFile(fileForRead1, FileOpenMode.OpenForReadAndAllShare, false, "");

                WriteLine("   ModelerGeometry");
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    ObjectId id;
                    if (db.TryGetObjectId(new Handle(0x1C1), out id))
                    {
                        DBObject obj = trans.GetObject(id, OpenMode.ForRead);
                        // obj is checked to be an Entity before the cast; other object kinds are
                        // skipped silently.
                        if (obj is Entity)
                        {
                            SurfaceCurve2dTo3d(obj as Entity);
                        }
                    }
                    trans.Abort();
                }
            }
            // The unload sits between the two passes, so the first pass runs before the
            // ModelerGeometry module is unloaded and the second runs after.
            Teigha.Runtime.SystemObjects.DynamicLinker.UnloadModule("ModelerGeometry", false);

            if (TestAux.CheckSpaModeler())
            {
                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(fileForRead1, FileOpenMode.OpenForReadAndAllShare, false, "");
                    WriteLine("   SpaModeler");
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        ObjectId id;
                        if (db.TryGetObjectId(new Handle(0x1C1), out id))
                        {
                            DBObject obj = trans.GetObject(id, OpenMode.ForRead);
                            if (obj is Entity)
                            {
                                SurfaceCurve2dTo3d(obj as Entity);
                            }
                        }
                        trans.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Under CheckSpaModeler, intersects the segment from (0, 0, 0) to (3, 1, 0) with the solid
        /// at handle 0x23D of testBox.dwg. It asks the whole Brep first, then each face, edge and
        /// vertex in turn, for up to five hits and prints them.
        /// </summary>
        void GetLineContainment_12551_Test(string fileForRead)
        {
            string fileForRead1 = GetFileForRead("testBox.dwg", "*.dwg");
            if (TestAux.CheckSpaModeler())
            {
                using (Database db = CreateDatabase(false, false))
                {
                    db.ReadDwgFile(fileForRead1, FileOpenMode.OpenForReadAndAllShare, false, "");

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        ObjectId id;
                        if (db.TryGetObjectId(new Handle(0x23D), out id))
                        {
                            DBObject obj = trans.GetObject(id, OpenMode.ForRead);
                            if (obj is Solid3d)
                            {
                                using (Teigha.BoundaryRepresentation.Brep brep = new Teigha.BoundaryRepresentation.Brep(obj as Solid3d))
                                {
                                    LineSegment3d linSeg = new LineSegment3d(new Point3d(0.0, 0.0, 0.0), new Point3d(3.0, 1.0, 0.0));
                                    // Only a non-null result is asserted for the whole Brep; the
                                    // number of hits is printed.
                                    Hit[] hits = brep.GetLineContainment(linSeg, 5);
                                    Assert(hits != null);
                                    WriteLine("Number of hits - {0}", hits.Length);

                                    for (int cntHit = 0; cntHit < hits.Length; cntHit++)
                                    {
                                        Hit hit = hits[cntHit];
                                        WriteLine("Hit[{0}] = {1}", cntHit, hit.Point);
                                    }

                                    // cnt is incremented whether or not an element returned hits,
                                    // so the printed number is the element's position in
                                    // enumeration order. If face 0 returns null and face 1 returns
                                    // hits, the output reads "Face - 1".
                                    int cnt = 0;

                                    //**
                                    using (BrepFaceEnumerator faceEn = brep.Faces.GetEnumerator())
                                        while (faceEn.MoveNext())
                                        {
                                            Hit[] hitsFace = faceEn.Current.GetLineContainment(linSeg, 5);
                                            if (hitsFace != null)
                                            {
                                                WriteLine(" Face - {0}", cnt++);
                                                for (int cntHit = 0; cntHit < hitsFace.Length; cntHit++)
                                                {
                                                    Hit hit = hitsFace[cntHit];
                                                    WriteLine("  Hit[{0}] = {1}", cntHit, hit.Point);
                                                }
                                            }
                                            else
                                                cnt++;
                                        }
                                    // The counter is reset before edges and again before vertices,
                                    // so each list is numbered from 0.
                                    cnt = 0;

                                    using (BrepEdgeEnumerator edgEn = brep.Edges.GetEnumerator())
                                        while (edgEn.MoveNext())
                                        {
                                            Hit[] hitsEdg = edgEn.Current.GetLineContainment(linSeg, 5);
                                            if (hitsEdg != null)
                                            {
                                                WriteLine(" Edge - {0}", cnt++);
                                                for (int cntHit = 0; cntHit < hitsEdg.Length; cntHit++)
                                                {
                                                    Hit hit = hitsEdg[cntHit];
                                                    WriteLine("  Hit[{0}] = {1}", cntHit, hit.Point);
                                                }
                                            }
                                            else
                                                cnt++;
                                        }
                                    cnt = 0;

                                    using (BrepVertexEnumerator vrtEn = brep.Vertices.GetEnumerator())
                                        while (vrtEn.MoveNext())
                                        {
                                            Hit[] hitsVrt = vrtEn.Current.GetLineContainment(linSeg, 5);
                                            if (hitsVrt != null)
                                            {
                                                WriteLine(" Vertex - {0}", cnt++);
                                                for (int cntHit = 0; cntHit < hitsVrt.Length; cntHit++)
                                                {
                                                    Hit hit = hitsVrt[cntHit];
                                                    WriteLine("  Hit[{0}] = {1}", cntHit, hit.Point);
                                                }
                                            }
                                            else
                                                cnt++;
                                        }
                                }
                            }
                        }
                        trans.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Casts a ray from ptStart towards ptEnd at pSurf with RayTest and checks every reported
        /// hit against the expected subentity type, index and distance within dTol. When there are
        /// no hits it only prints that, and nothing is asserted.
        /// </summary>
        void RayTest_Surface(Teigha.DatabaseServices.Surface pSurf, Point3d ptStart, Point3d ptEnd, SubentityType subType, int iIndex, double dHeight)
        {
            WriteLine("RayTest_Surface");

            DoubleCollection distances;
            SubentityId[] hitIds;

            // vec is ptEnd minus ptStart, so it carries both direction and length; RayTest
            // receives it as the ray direction.
            Vector3d vec = ptStart.GetVectorTo(ptEnd);

            double dTol = 0.000001;

            // RayTest fills hitIds and distances in parallel, so distances[i] belongs to
            // hitIds[i].
            pSurf.RayTest(ptStart, vec, dTol, out hitIds, out distances);

            if (hitIds.Length == 0)
            {
                WriteLine("  No intersections found.");
            }
            else
            {
                for (int i = 0; i < hitIds.Length; i++)
                {
                    SubentityId sbId = hitIds[i];
                    WriteLine("  SubentityId[{0}] - {1}, {2}", i, sbId.Type, sbId.IndexPtr);
                    WriteLine("  Height[{0}] - {1}", i, distances[i]);

                    Assert(subType == sbId.Type);
                    Assert(iIndex == sbId.IndexPtr);

                    // The distance check is an open interval of width 2 × dTol: for dHeight
                    // 417.5193434 it accepts values strictly between 417.5193424 and 417.5193444.
                    Assert(dHeight - dTol < distances[i] && distances[i] < dHeight + dTol);
                }
            }
        }

        /// <summary>
        /// Under CheckSpaModeler, casts four rays at the surface with handle 0x24A of Surfaces.dwg.
        /// Along one XY line at z = 440 each direction must hit Face 1, and at z = 0 Edge 3.
        /// Reversing the direction starts the ray at the other point, and the expected distance
        /// changes from 417.5193434 to 528.1398404.
        /// </summary>
        void RayTest_Surface_12167_Test(string fileForRead)
        {
            string fileForRead1 = GetFileForRead("Surfaces.dwg", "*.dwg");
            if (TestAux.CheckSpaModeler())
            {
                using (Database db = CreateDatabase(false, false))
                {
                    db.ReadDwgFile(fileForRead1, FileOpenMode.OpenForReadAndAllShare, false, "");

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        ObjectId id;
                        if (db.TryGetObjectId(new Handle(0x24A), out id))
                        {
                            DBObject obj = trans.GetObject(id, OpenMode.ForRead);
                            if (obj is Teigha.DatabaseServices.Surface)
                            {
                                Teigha.DatabaseServices.Surface pSurf = (obj as Teigha.DatabaseServices.Surface);

                                RayTest_Surface(pSurf, new Point3d(1748.0, 1536.0, 440.0), new Point3d(3359.0, 2173.0, 440.0),
                                        SubentityType.Face, 1, 417.5193434);

                                RayTest_Surface(pSurf, new Point3d(1748.0, 1536.0, 0.0), new Point3d(3359.0, 2173.0, 0.0),
                                        SubentityType.Edge, 3, 417.5193434);

                                RayTest_Surface(pSurf, new Point3d(3359.0, 2173.0, 440.0), new Point3d(1748.0, 1536.0, 440.0),
                                        SubentityType.Face, 1, 528.1398404);

                                RayTest_Surface(pSurf, new Point3d(3359.0, 2173.0, 0.0), new Point3d(1748.0, 1536.0, 0.0),
                                        SubentityType.Edge, 3, 528.1398404);
                            }
                        }
                        trans.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Requires every face of sol to have an ExternalBoundedSurface, and four probe points at z
        /// = 1 to be off each surface with tolerance tol. The points are (±3.000001, 0) and (0,
        /// ±2.000001), each 1e-6 beyond half of the 6 and 4 box dimensions the callers use.
        /// </summary>
        void BrBrepTest_isEqualTo(Solid3d sol, Tolerance tol)
        {
            using (Teigha.BoundaryRepresentation.Brep brep = new Teigha.BoundaryRepresentation.Brep(sol))
            {
                using (BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        using (ComplexShellEnumerator shellEn = complexEn.Current.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                using (ShellFaceEnumerator faceEn = shellEn.Current.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        using (Surface pSurf = faceEn.Current.Surface)
                                        {
                                            Assert(pSurf is ExternalBoundedSurface);

                                            ExternalBoundedSurface ExtBSurf = pSurf as ExternalBoundedSurface;

                                            // Every face gets the same four probes, and none may
                                            // be on it, including the faces the probes lie just
                                            // outside of.
                                            bool bOn = ExtBSurf.IsOn(new Point3d(0.0, 2.000001, 1.0), tol);
                                            Assert(!bOn);

                                            bOn = ExtBSurf.IsOn(new Point3d(-3.000001, 0.0, 1.0), tol);
                                            Assert(!bOn);

                                            bOn = ExtBSurf.IsOn(new Point3d(0.0, -2.000001, 1.0), tol);
                                            Assert(!bOn);

                                            bOn = ExtBSurf.IsOn(new Point3d(3.000001, 0.0, 1.0), tol);
                                            Assert(!bOn);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Under CheckSpaModeler, runs BrBrepTest_isEqualTo on a 6 by 4 by 2 box made in memory and
        /// on the solid with handle 0x78 from testBox.dwg. Each is run with tolerances 1e-6, 1e-7
        /// and 1e-8.
        /// </summary>
        void ExternalBoundedSurface_isOn_12886_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                //*****
                string fileForRead = GetFileForRead("testBox.dwg", "*.dwg");

                using (Database db = CreateDatabase(false, true))
                {
                    db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            ObjectId id;

                            //*****
                            using (Solid3d ent = new Solid3d())
                            {
                                // The in-memory box is never appended; its using block disposes it
                                // after the three tolerance runs.
                                ent.CreateBox(6.0, 4.0, 2.0);
                                // Tolerance takes two values, and both are set equal here,
                                // starting at 1e-6.
                                Tolerance tol = new Tolerance(0.000001, 0.000001);
                                BrBrepTest_isEqualTo(ent, tol);

                                tol = new Tolerance(0.0000001, 0.0000001);
                                BrBrepTest_isEqualTo(ent, tol);

                                tol = new Tolerance(0.00000001, 0.00000001);
                                BrBrepTest_isEqualTo(ent, tol);
                            }

                            //*****
                            if (db.TryGetObjectId(new Handle(0x78), out id))
                            {
                                using (Solid3d ent = (Solid3d)trans.GetObject(id, OpenMode.ForRead))
                                {
                                    Tolerance tol = new Tolerance(0.000001, 0.000001);
                                    BrBrepTest_isEqualTo(ent, tol);

                                    tol = new Tolerance(0.0000001, 0.0000001);
                                    BrBrepTest_isEqualTo(ent, tol);

                                    tol = new Tolerance(0.00000001, 0.00000001);
                                    BrBrepTest_isEqualTo(ent, tol);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a 6 by 4 by 2 box and a sphere with CreateSphere(4.0), then drops both without
        /// disposing them, leaving them to garbage collection.
        /// </summary>
        void testSolids()
        {
            Solid3d sol1 = new Solid3d();
            sol1.CreateBox(6.0, 4.0, 2.0);

            Solid3d sol = new Solid3d();
            sol.CreateSphere(4.0);
        }

        /// <summary>
        /// Under CheckSpaModeler, twice creates and drops solids, then forces a collection and
        /// waits for finalizers. It then builds a box Brep and prints the surface of every face,
        /// the curve of every edge and the point of every vertex. The forced collections make the
        /// finalizers of the dropped solids run before the new box is created.
        /// </summary>
        void BCADproblem_13598_Test()
        {
            if (TestAux.CheckSpaModeler())
            {
                testSolids();
                testSolids();

                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                testSolids();
                testSolids();

                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                using (Database db = CreateDatabase(true, true))
                {
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        // The current space is opened for write and disposed, but the box below is
                        // not appended to it.
                        using ((BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
                        {
                            using (Solid3d sol1 = new Solid3d())
                            {
                                sol1.CreateBox(6.0, 4.0, 2.0);
                                using (Teigha.BoundaryRepresentation.Brep brep = new Teigha.BoundaryRepresentation.Brep(sol1))
                                {
                                    //***************
                                    //    Face level
                                    //
                                    using (BrepFaceEnumerator faceEn = brep.Faces.GetEnumerator())
                                    {
                                        while (faceEn.MoveNext())
                                        {
                                            Teigha.BoundaryRepresentation.Face face = faceEn.Current;

                                            // Face.Surface and Edge.Curve are read only to print
                                            // them through ToString.
                                            WriteLine("Surface: " + face.Surface.ToString());
                                        }
                                    }

                                    //******************
                                    //    Edges level
                                    //
                                    using (BrepEdgeEnumerator edgesEn = brep.Edges.GetEnumerator())
                                    {
                                        while (edgesEn.MoveNext())
                                        {
                                            Teigha.BoundaryRepresentation.Edge edge = edgesEn.Current;

                                            WriteLine("Curve: " + edge.Curve.ToString());
                                        }
                                    }

                                    //******************
                                    //    Vertices level
                                    //
                                    using (BrepVertexEnumerator vertEn = brep.Vertices.GetEnumerator())
                                    {
                                        while (vertEn.MoveNext())
                                        {
                                            Teigha.BoundaryRepresentation.Vertex vert = vertEn.Current;
                                            WriteLine("Point: " + vert.Point.ToString());
                                        }
                                    }

                                }
                            }
                        }
                        trans.Commit();
                    }
                }
            }
        }
        //***********
        //******
        //*******
        public static void BrepValidationLevelDump(Entity ent, ValidationLevel vLev)
        {
            Brep brep = new Teigha.BoundaryRepresentation.Brep(ent);
            // The level is set before the using block and before any enumeration, so everything
            // read from this Brep is read with vLev in force.
            brep.ValidationLevel = vLev;
            using (brep)
            {
                TestCore.WriteLine("Brep ValidationLevel {0} CheckEntity {1}", brep.ValidationLevel, brep.CheckEntity());
                int cCnt = 0;
                using (BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator())
                {
                    while (complexEn.MoveNext())
                    {
                        //***************
                        // Complex level
                        //
                        Complex comp = complexEn.Current;
                        WriteLine("  Complex number {0} ValidationLevel {1}", ++cCnt, comp.ValidationLevel);

                        int sCnt = 0;
                        using (ComplexShellEnumerator shellEn = comp.Shells.GetEnumerator())
                        {
                            while (shellEn.MoveNext())
                            {
                                //***************
                                // Shell level
                                //
                                Shell shell = shellEn.Current;

                                WriteLine("    Shell number {0} ValidationLevel {1}", ++sCnt, comp.ValidationLevel);

                                int fCnt = 0;
                                Complex shellComplex = shell.Complex;
                                using (ShellFaceEnumerator faceEn = shell.Faces.GetEnumerator())
                                {
                                    while (faceEn.MoveNext())
                                    {
                                        //***************
                                        //    Face level
                                        //
                                        Face face = faceEn.Current;
                                        WriteLine("      Face number {0} ValidationLevel {1}", ++fCnt, comp.ValidationLevel);

                                        // The surface obtained for each face is disposed when the
                                        // block ends; the loop and edge walk inside it is guarded
                                        // by a try.
                                        using (face.Surface)
                                        {
                                            try
                                            {
                                                //***************
                                                //   Loops level
                                                //
                                                int lCnt = 0;
                                                using (FaceLoopEnumerator loopEn = face.Loops.GetEnumerator())
                                                {
                                                    while (loopEn.MoveNext())
                                                    {
                                                        BoundaryLoop loop = loopEn.Current;
                                                        WriteLine("        Loop number {0} ValidationLevel {1}", ++lCnt, comp.ValidationLevel);

                                                        //******************
                                                        //    Edges level
                                                        //
                                                        LoopEdgeEnumerator edgeEn = loop.Edges.GetEnumerator();
                                                        while (edgeEn.MoveNext())
                                                        {
                                                            Edge edge = edgeEn.Current;
                                                            WriteLine("        Edge ValidationLevel {0}", edge.ValidationLevel);
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                WriteLine("\n   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dumps the validation levels of an in-memory wedge for TopologyCheck, None and
        /// TopologyCheck in turn. It then sets None on a Brep and compares complex levels read
        /// plainly with those from an enumerator whose own level is TopologyCheck. Finally it
        /// repeats the three dumps for every entity of cone.dwg in a second database, aborting that
        /// transaction, and saves db.
        /// </summary>
        void ValidationLevelTest_15094_test()
        {
            using (Database db = CreateDatabase(true, true))
            {
                //For read
                string fileForRead;
                //***************
                // Test limited access to the contained entities
                //
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
                    {
                        Solid3d sol3d = new Solid3d();
                        sol3d.CreateWedge(5.0, 6.0, 7.0);

                        // Each call builds its own Brep from the same solid and sets the level
                        // anew on it.
                        BrepValidationLevelDump(sol3d, ValidationLevel.TopologyCheck);
                        BrepValidationLevelDump(sol3d, ValidationLevel.None);
                        BrepValidationLevelDump(sol3d, ValidationLevel.TopologyCheck);

                        Brep brep = new Teigha.BoundaryRepresentation.Brep(sol3d);
                        brep.ValidationLevel = ValidationLevel.None;
                        using (brep)
                        {
                            WriteLine("  Brep ValidationLevel {0} CheckEntity {1}", brep.ValidationLevel, brep.CheckEntity());

                            int cCnt = 0;
                            using (BrepComplexEnumerator complexEn = brep.Complexes.GetEnumerator())
                            {
                                while (complexEn.MoveNext())
                                {
                                    //***************
                                    // Complex level
                                    //
                                    Complex comp = complexEn.Current;
                                    WriteLine("    Complex number {0} ValidationLevel {1}", ++cCnt, comp.ValidationLevel);
                                }
                            }

                            // checkedEn is given TopologyCheck although the Brep itself is at
                            // None, so the printed levels show what the enumerator's setting does
                            // to the complexes it returns. cCnt is not reset, so numbering
                            // continues: with one complex above, this loop prints number 2.
                            BrepComplexEnumerator checkedEn = brep.Complexes.GetEnumerator();
                            checkedEn.ValidationLevel = ValidationLevel.TopologyCheck;
                            while (checkedEn.MoveNext())
                            {
                                WriteLine("    Complex number {0} ValidationLevel {1}", ++cCnt, checkedEn.Current.ValidationLevel);
                            }
                        }

                        // The wedge was never appended, so it is disposed explicitly.
                        sol3d.Dispose();
                    }
                    trans.Commit();
                }
                //***********************
                fileForRead = GetFileForRead("cone.dwg", "*.dwg");

                using (Database db1 = CreateDatabase(false, true))
                {
                    db1.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

                    using (Transaction trans = db1.TransactionManager.StartTransaction())
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trans.GetObject(db1.CurrentSpaceId, OpenMode.ForRead, false))
                        {
                            foreach (ObjectId objId in pBlkRec)
                            {
                                using (Entity ent = (Entity)trans.GetObject(objId, OpenMode.ForWrite))
                                {
                                    try
                                    {
                                        BrepValidationLevelDump(ent, ValidationLevel.TopologyCheck);
                                        BrepValidationLevelDump(ent, ValidationLevel.None);
                                        BrepValidationLevelDump(ent, ValidationLevel.TopologyCheck);
                                    }
                                    catch (TBRep.Exception ex)
                                    {
                                        if (ex.InnerException != null)
                                            WriteToLog(ex.InnerException.Message);
                                        WriteToLog(ex.Message);
                                    }
                                }
                            }
                        }
                        trans.Abort();
                    }
                }
                //***
                //***
                SaveAs(db, String.Format("BrepTest_"));
            }
        }

        //***
        void Mesh2dFilter_Test()
        {
            // The element shape is set twice and logged each time, so sh75GridMapped75Mixed is the
            // value in effect. MaxAspectRatio is then set to 5 and logged, and the control is used
            // with the filter below.
            Mesh2dControl control = new Mesh2dControl();
            control.ElementShape = Element2dShape.sh25Quadrilateral;
            WriteToLog(control.ElementShape.ToString());
            control.ElementShape = Element2dShape.sh75GridMapped75Mixed;
            WriteToLog(control.ElementShape.ToString());
            control.MaxAspectRatio = 5;
            WriteToLog(control.MaxAspectRatio.ToString());

            Mesh2dFilter filter = new Mesh2dFilter();
            // The Brep wraps a Solid3d on which no geometry has been created; the filter receives
            // it together with the control.
            Brep brep = new Brep(new Solid3d());
            filter.Insert(brep, control);
            WriteToLog("Hash code of Mesh2dControl:" + control.GetHashCode().ToString());
        }

        //***
        void Element2d_Mesh2d_Node_Test()
        {
            // Reads sphere_and_mesh.dwg and meshes the solid with handle 0x27D through
            // Mesh2dFilter and Mesh2d. The mesh is rebuilt as a PolyFaceMesh in model space, and
            // the output drawing is saved and deleted at once.
            string fileForRead = GetFileForRead("sphere_and_mesh.dwg", "*.dwg");

            using (Database db = CreateDatabase(false, true))
            {
                db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
                TransactionManager trManager = db.TransactionManager;
                using (Transaction trans = trManager.StartTransaction())
                {
                    using (BlockTable pBlkTbl = (BlockTable)trManager.GetObject(db.BlockTableId, OpenMode.ForRead, false))
                    {
                        using (BlockTableRecord pBlkRec = (BlockTableRecord)trManager.GetObject(pBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            // The handle is resolved to an ObjectId and the object opened for
                            // read. The as cast leaves solid null if the object is not a Solid3d.
                            ObjectId id = pBlkRec.Database.GetObjectId(false, new Handle(0x27D), 0);
                            Solid3d solid = id.GetObject(OpenMode.ForRead, false, true) as Solid3d;
                            double maxSeg;
                            // maxSeg is the length of the extents diagonal: extents from (0, 0, 0)
                            // to (3, 4, 0) give 5, so MaxNodeSpacing becomes 0.5.
                            maxSeg = solid.GeometricExtents.MinPoint.GetVectorTo(solid.GeometricExtents.MaxPoint).Length;
                            using (Brep mess1 = new Brep(solid))
                            using (Mesh2dControl ctrl = new Mesh2dControl())
                            {
                                ctrl.MaxNodeSpacing = maxSeg / 10;
                                // MaxSubdivisions is set to 100000.
                                ctrl.MaxSubdivisions = 100000;
                                using (Mesh2dFilter filter = new Mesh2dFilter())
                                {
                                    filter.Insert(mess1, ctrl);
                                    // The PolyFaceMesh takes the database defaults and color index
                                    // 2. It is appended before its vertices and faces are added,
                                    // and registered with the transaction after both passes.
                                    PolyFaceMesh pfMesh = new PolyFaceMesh();
                                    pfMesh.SetDatabaseDefaults(db);
                                    pfMesh.ColorIndex = 2;
                                    pBlkRec.AppendEntity(pfMesh);
                                    // vtxCnt numbers mesh vertices from 1 in the order their
                                    // points are first met. fCnt, faceNum, faceNum1 and CntNodes
                                    // later hold the four vertex numbers of one face record.
                                    short vtxCnt = 0, fCnt = 0, faceNum = 0, faceNum1 = 0, CntNodes = 0;
                                    // nodesCnt maps each distinct node point to its vertex number,
                                    // so a node shared by several elements becomes a single
                                    // PolyFaceMeshVertex. Keys compare by exact Point3d value.
                                    Dictionary<Point3d, short> nodesCnt = new Dictionary<Point3d, short>();

                                    using (Mesh2d meshEnt = new Mesh2d(filter))
                                    {
                                        TestCore.WriteToLog("Hash code of MeshEntity: " + meshEnt.GetHashCode());
                                        // First pass: append one vertex for each node point not
                                        // seen before. The second pass below turns each element
                                        // into a FaceRecord using those numbers.
                                        using (Mesh2dElement2dEnumerator mshEnum = meshEnt.Element2ds.GetEnumerator())
                                        {
                                            while (mshEnum.MoveNext())
                                            {
                                                using (Element2dNodeEnumerator nodesEnum = mshEnum.Current.Nodes.GetEnumerator())
                                                {
                                                    while (nodesEnum.MoveNext())
                                                    {
                                                        Node node = nodesEnum.Current;
                                                        if (!nodesCnt.ContainsKey(node.Point))
                                                        {
                                                            PolyFaceMeshVertex pfVtx = new PolyFaceMeshVertex(node.Point);
                                                            pfMesh.AppendVertex(pfVtx);
                                                            nodesCnt.Add(node.Point, ++vtxCnt);
                                                            trans.AddNewlyCreatedDBObject(pfVtx, true);
                                                        }
                                                        // Each Node returned by the enumerator is disposed
                                                        // once its point has been used.
                                                        node.Dispose();
                                                    }
                                                }
                                            }
                                        }

                                        using (Mesh2dElement2dEnumerator mshEnum = meshEnt.Element2ds.GetEnumerator())
                                        {
                                            while (mshEnum.MoveNext())
                                            {
                                                Element2d el = mshEnum.Current;
                                                Teigha.Geometry.Point3dCollection arrPoints = new Teigha.Geometry.Point3dCollection();
                                                using (Element2dNodeEnumerator nodesEnum = el.Nodes.GetEnumerator())
                                                {
                                                    while (nodesEnum.MoveNext())
                                                    {
                                                        Node node = nodesEnum.Current;
                                                        arrPoints.Add(node.Point);
                                                        node.Dispose();
                                                    }
                                                }
                                                // The element is disposed after its node points have
                                                // been copied into arrPoints.
                                                el.Dispose();

                                                // Each of the first three corners looks up its
                                                // vertex number and falls back to 0 if the point is
                                                // unknown. The fourth stays 0 unless the element has
                                                // exactly four nodes, so a triangle gets a face
                                                // record whose fourth vertex is 0.
                                                fCnt = 0;
                                                if (nodesCnt.ContainsKey(arrPoints[0]))
                                                    fCnt = nodesCnt[arrPoints[0]];

                                                faceNum = 0;
                                                if (nodesCnt.ContainsKey(arrPoints[1]))
                                                    faceNum = nodesCnt[arrPoints[1]];

                                                faceNum1 = 0;
                                                if (nodesCnt.ContainsKey(arrPoints[2]))
                                                    faceNum1 = nodesCnt[arrPoints[2]];

                                                CntNodes = 0;
                                                if (arrPoints.Count == 4)
                                                    if (nodesCnt.ContainsKey(arrPoints[3]))
                                                        CntNodes = nodesCnt[arrPoints[3]];

                                                FaceRecord faceRec;
                                                // A quadrilateral whose corners were numbered 5, 6,
                                                // 9 and 8 in the first pass yields FaceRecord(5, 6,
                                                // 9, 8); a triangle with corners 5, 6 and 9 yields
                                                // FaceRecord(5, 6, 9, 0).
                                                faceRec = new FaceRecord(fCnt, faceNum, faceNum1, CntNodes);
                                                pfMesh.AppendFaceRecord(faceRec);
                                                trans.AddNewlyCreatedDBObject(faceRec, true);
                                            }
                                        }
                                    }
                                    // pfMesh was appended earlier but is registered with the
                                    // transaction only now, after all its vertices and face
                                    // records exist.
                                    trans.AddNewlyCreatedDBObject(pfMesh, true);
                                    nodesCnt.Clear();
                                }
                            }
                        }
                    }
                    trans.Commit();
                }
                // The drawing is written to TestAux.OutputDirectory and deleted right away, so
                // only the save itself is exercised.
                db.SaveAs(TestAux.OutputDirectory + "Element2d_Mesh2d_Node_Test.dwg", DwgVersion.Current);
                System.IO.File.Delete(TestAux.OutputDirectory + "Element2d_Mesh2d_Node_Test.dwg");
            }
        }
        //******
        //*****
        //***
        void DisposableWrapperEqualsOperator_Test()
        {
            // Opens the solid with handle 0x80 in 3dSolid.dwg and counts face-edge and vertex-edge
            // incidences by comparing disposable wrappers with ==. Both counts must be 24; a
            // missing handle logs a message and fails.
            string fileForRead = GetFileForRead("3dSolid.dwg", "*.dwg");

            using (Database db = CreateDatabase(false, true))
            {
                db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
                TransactionManager trManager = db.TransactionManager;
                using (Transaction trans = trManager.StartTransaction())
                {
                    using (BlockTable bt =
                                 (BlockTable)trManager.GetObject(
                                                  db.BlockTableId,
                                                  OpenMode.ForRead, false))
                        using (BlockTableRecord btr =
                                          (BlockTableRecord)trManager.GetObject(
                                                                       bt[BlockTableRecord.ModelSpace],
                                                                       OpenMode.ForWrite, false))
                        {
                            // countFaces grows once for each pair of a face and an edge of one of
                            // its loops, whenever one of that edge's loops reports a Face equal to
                            // the face being walked.
                            int countFaces = 0;
                            int countVertex = 0;

                            ObjectId objId = new ObjectId();
                            if (db.TryGetObjectId(new Handle(0x80), out objId))
                            {
                                Solid3d soild3d = (Solid3d)objId.GetObject(OpenMode.ForWrite);

                                Assert(soild3d != null);

                                using (Brep brep = new Brep(soild3d))
                                {
                                    using (BrepFaceEnumerator faceEnum = brep.Faces.GetEnumerator())
                                    {
                                        while (faceEnum.MoveNext())
                                        {
                                            Face face = faceEnum.Current;
                                            using (FaceLoopEnumerator loopEnum = face.Loops.GetEnumerator())
                                            {
                                                while (loopEnum.MoveNext())
                                                {
                                                    using (LoopEdgeEnumerator edgeEnum = loopEnum.Current.Edges.GetEnumerator())
                                                    {
                                                        while (edgeEnum.MoveNext())
                                                        {
                                                            using (EdgeLoopEnumerator loopEnum1 = edgeEnum.Current.Loops.GetEnumerator())
                                                            {
                                                                while (loopEnum1.MoveNext())
                                                                {
                                                                    // The == compares a Face reached through the edge's
                                                                    // loop with the face from the outer enumerator; the
                                                                    // count grows only when the operator treats the two
                                                                    // as the same face.
                                                                    if (loopEnum1.Current.Face == face)
                                                                        countFaces++;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    using (BrepVertexEnumerator vIter = brep.Vertices.GetEnumerator())
                                    {
                                        while (vIter.MoveNext())
                                        {
                                            Vertex v = vIter.Current;
                                            using (VertexEdgeEnumerator eIter = v.Edges.GetEnumerator())
                                            {
                                                while (eIter.MoveNext())
                                                {
                                                    Edge e = eIter.Current;
                                                    // The same check for vertices: each edge around v
                                                    // counts when either endpoint vertex compares equal
                                                    // to v.
                                                    if (e.Vertex1 == v ||
                                                        e.Vertex2 == v)
                                                        countVertex++;
                                                }
                                            }
                                        }
                                    }

                                    TestCore.WriteToLog("faces: " + countFaces + ", vertexes: " + countVertex);
                                    // 24 is the expected number of incidences of both kinds for
                                    // this solid.
                                    Assert(countFaces == 24);
                                    Assert(countVertex == 24);
                                }
                            }
                            else
                            {
                                TestCore.WriteToLog("Could not find object with given handle in the test file.");
                                Assert(false);
                            }
                        }
                    trans.Commit();
                }
                db.SaveAs(TestAux.OutputDirectory + "DisposableWrapperEqualsOperator_Test.dwg", DwgVersion.Current);
                System.IO.File.Delete(TestAux.OutputDirectory + "DisposableWrapperEqualsOperator_Test.dwg");
            }
        }

        //***
        void BrepEntity_Test()
        {
            // Builds a 10 by 10 by 10 box and exercises whole-Brep and single-face measures. These
            // are the loop type of the first loop of the first face, the bounding block, the
            // volume, mass properties through four overloads, face area through three overloads,
            // surface area through three overloads, and the perimeter.
            using (Solid3d solid = new Solid3d())
            {
                solid.CreateBox(10, 10, 10);

                using (Brep brep = new Brep(solid))
                {
                    // The first face and its first loop are reached with one MoveNext each; a box
                    // has faces and loops, so Current is valid afterwards.
                    BrepFaceEnumerator faceEnum = brep.Faces.GetEnumerator();
                    faceEnum.MoveNext();
                    Face face = faceEnum.Current;
                    FaceLoopEnumerator loopEnum = face.Loops.GetEnumerator();
                    loopEnum.MoveNext();
                    LoopType loopType = loopEnum.Current.LoopType;

                    TestCore.WriteToLog("loopType: " + loopType.ToString());

                    BoundBlock3d bBlock = brep.BoundBlock;
                    TestCore.WriteToLog("bound block: " + bBlock.ToString());

                    double vol = brep.GetVolume();
                    TestCore.WriteToLog("volume: " + vol.ToString());

                    MassProperties ms = brep.GetMassProperties();
                    TestCore.WriteToLog("mass properties: " + ms.ToString());
                    // Mass and Volume must both be exactly 1000, which is 10 × 10 × 10. Every
                    // overload called below must return the same mass and volume.
                    Assert(ms.Mass == 1000.0);
                    Assert(ms.Volume == 1000.0);

                    ms = brep.GetMassProperties(1.0);
                    TestCore.WriteToLog("mass properties: " + ms.ToString());
                    Assert(ms.Mass == 1000.0);
                    Assert(ms.Volume == 1000.0);

                    // This overload takes the extra arguments 1.0 and 0.5, and the asserted mass
                    // and volume still stay at 1000.
                    ms = brep.GetMassProperties(1.0, 0.5);
                    TestCore.WriteToLog("mass properties: " + ms.ToString());
                    Assert(ms.Mass == 1000.0);
                    Assert(ms.Volume == 1000.0);

                    double tolAchieved = 0.0;
                    // tolAchieved receives the tolerance reached by the computation through ref,
                    // and it is logged.
                    ms = brep.GetMassProperties(1.0, 0.5, ref tolAchieved);
                    TestCore.WriteToLog("mass properties: " + ms.ToString() + ", tolAchieved: " + tolAchieved.ToString());
                    Assert(ms.Mass == 1000.0);
                    Assert(ms.Volume == 1000.0);

                    double area = face.GetArea();
                    TestCore.WriteToLog("area: " + area.ToString());

                    area = face.GetArea(1.0);
                    TestCore.WriteToLog("area: " + area.ToString());

                    area = face.GetArea(1.0, ref tolAchieved);
                    TestCore.WriteToLog("area: " + area.ToString() + ", tolAchieved: " + tolAchieved.ToString());

                    area = brep.GetSurfaceArea();
                    TestCore.WriteToLog("area: " + area.ToString());

                    area = brep.GetSurfaceArea(1.0);
                    TestCore.WriteToLog("area: " + area.ToString());

                    // tolAchieved is preset to 5.0 before this call and logged after it.
                    tolAchieved = 5.0;
                    area = brep.GetSurfaceArea(1.0, ref tolAchieved);
                    TestCore.WriteToLog("area: " + area.ToString() + ", tolAchieved: " + tolAchieved.ToString());

                    double perim = brep.GetPerimeterLength();
                    TestCore.WriteToLog("perimeter: " + perim.ToString());
                }
            }
        }

        //***
        public void Mesh2d_create_error()
        {
            // Reads mesh2d_net_eGeneralModelingFailure.dwg, meshes the solid with handle 0x11F8
            // into triangles, and checks the exact coordinates of the first node of the first
            // element.
            using (Database db = new Database(false, false))
            {
                db.ReadDwgFile(GetFileForRead("mesh2d_net_eGeneralModelingFailure.dwg"), FileShare.ReadWrite, true, "");

                ObjectId id;
                // A missing handle triggers Assert(false, ...); the code after it still expects id
                // to name a Solid3d.
                if (!db.TryGetObjectId(new Handle(0x11F8), out id))
                {
                    Assert(false, "Could not find expected objectId in the test file.");
                }

                using (Transaction t = db.TransactionManager.StartTransaction())
                {
                    Solid3d solid = t.GetObject(id, OpenMode.ForRead) as Solid3d;
                    double maxSeg;
                    maxSeg = solid.GeometricExtents.MinPoint.GetVectorTo(solid.GeometricExtents.MaxPoint).Length;

                    using (Brep brepEntity = new Brep(solid))
                    using (Mesh2dControl ctrl = new Mesh2dControl())
                    {
                        // With the extents diagonal as maxSeg, the distance tolerance is maxSeg /
                        // 100 and the node spacing maxSeg / 10; a diagonal of 200 gives 2 and 20.
                        ctrl.DistanceTolerance = maxSeg / 100;
                        ctrl.ElementShape = Element2dShape.sh25Triangle;
                        ctrl.MaxNodeSpacing = maxSeg / 10;
                        ctrl.MaxSubdivisions = 100000;
                        using (Mesh2dFilter filter = new Mesh2dFilter())
                        {
                            filter.Insert(brepEntity, ctrl);
                            using (Mesh2d mesh = new Mesh2d(filter))
                            {
                                Mesh2dElement2dEnumerator element2dEnumerator = mesh.Element2ds.GetEnumerator();
                                Element2dNodeEnumerator nodes = element2dEnumerator.Current.Nodes.GetEnumerator();
                                Point3d p = nodes.Current.Point;

                                // The coordinates are compared with == against fixed literals, so
                                // any change in the meshing output, however small, breaks these
                                // asserts.
                                Assert(p.X == 3199.46669166797570000);
                                Assert(p.Y == 1521.81200122639830000);
                                Assert(p.Z == 3.18075235173237200);
                            }
                        }
                    }

                    t.Commit();
                }
            }
        }
        //***********
        public void Mesh2d_brepError()
        {
            // Builds a 50 by 40 by 30 box in a new in-memory database and makes a Brep for it from
            // a FullSubentityPath. It then meshes the Brep into triangles and reads the associated
            // subentity id of every element.
            Database tempDb = new Database();

            using (Transaction tt = tempDb.TransactionManager.StartTransaction())
            {
                BlockTableRecord record = (BlockTableRecord)tt.GetObject(tempDb.CurrentSpaceId, OpenMode.ForWrite);
                Solid3d sb1 = new Solid3d();

                sb1.CreateBox(50, 40, 30);

                record.AppendEntity(sb1);
                tt.AddNewlyCreatedDBObject(sb1, true);

                double maxSeg;
                // The extents diagonal of this box is √(50² + 40² + 30²) = √5000 ≈ 70.71, so
                // DistanceTolerance is about 0.707.
                maxSeg = sb1.GeometricExtents.MinPoint.GetVectorTo(sb1.GeometricExtents.MaxPoint).Length;

                // The path uses the box's ObjectId, which is assigned by AppendEntity, so the Brep
                // has to be built after the append.
                using (Brep mess1 = new Brep(new FullSubentityPath(new ObjectId[] { sb1.ObjectId }, new SubentityId(SubentityType.Null, IntPtr.Zero))))
                using (Mesh2dControl ctrl = new Mesh2dControl())
                {
                    ctrl.DistanceTolerance = maxSeg / 100;
                    ctrl.ElementShape = Element2dShape.sh25Triangle;

                    using (Mesh2dFilter filter = new Mesh2dFilter())
                    {
                        filter.Insert(mess1, ctrl);
                        using (Mesh2d meshEnt = new Mesh2d(filter))
                        {
                            ObjectId[] arr = new ObjectId[0];

                            using (Mesh2dElement2dEnumerator msEnum = meshEnt.Element2ds.GetEnumerator())
                            {
                                while (msEnum.MoveNext())
                                {
                                    // EntityAssociated of each element gives the Brep entity it
                                    // was meshed from; only its SubentId is read.
                                    SubentityId subId = msEnum.Current.EntityAssociated.SubentityPath.SubentId;
                                }
                            }
                        }
                    }
                }
                sb1.Dispose();
                tt.Commit();
            }
        }

        //***
        public void FullSubentityPathCtor_Test()
        {
            // Appends a 100 by 100 by 100 box and commits. It then builds a FullSubentityPath with
            // a Null subentity for the box's id, outside any transaction, and requires both the
            // path and the Brep made from it to be non-null.
            using (Database database = new Database(true, true))
            {
                ObjectId id;
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    BlockTableRecord blockRecord = transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                    Solid3d modelerSolid = new Solid3d();
                    modelerSolid.CreateBox(100, 100, 100);
                    id = blockRecord.AppendEntity(modelerSolid);
                    // AppendEntity must return a non-null id, since the path below is built from
                    // it.
                    Assert(!id.IsNull, "Object ID should not be null.");
                    transaction.AddNewlyCreatedDBObject(modelerSolid, true);
                    // The commit makes the box resident in the database before the Brep is created
                    // from its path.
                    transaction.Commit();
                }

                ObjectId[] objIDArray = new ObjectId[] { id };
                FullSubentityPath path = new FullSubentityPath(objIDArray, new SubentityId(SubentityType.Null, IntPtr.Zero));

                Assert(!path.IsNull, "FullSubentityPath should not be null.");

                Brep brep = new Brep(path);

                Assert(!brep.IsNull, "Brep object should not be null.");
            }
        }
    }
}
