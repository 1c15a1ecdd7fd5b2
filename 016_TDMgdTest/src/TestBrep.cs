/*
 * Exercises the boundary-representation (B-rep) API on solids built in memory and on entities read
 * from sample drawings. Most routines build a Brep over an entity and walk it from complexes to
 * shells, faces, loops and edges, writing what they find through TestCore and checking
 * expectations with Assert. The driver methods create or read a Database, open a transaction, and
 * visit each entity in the current space or fetch one by handle. Around each entity they catch
 * Teigha.BoundaryRepresentation.Exception, so one failing entity is logged and the others still
 * run. Many checks run only when TestAux.CheckSpaModeler() returns true. Other sections cover
 * external curve and surface wrappers, building B-rep objects from subentity paths, line and point
 * containment, validation levels and 2D meshing.
 */
using System;
using System.IO;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.BoundaryRepresentation;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Face = Teigha.BoundaryRepresentation.Face;
using Vertex = Teigha.BoundaryRepresentation.Vertex;

namespace TD_MgdTest
{
  /// <summary>
  /// Holds the B-rep test routines, each paired with a driver that supplies its entities. The
  /// drivers call helpers such as CreateDatabase, GetFileForRead, SaveAs and Assert without
  /// qualification, and report through the static TestCore.WriteLine and TestCore.WriteToLog.
  /// </summary>
  class TestBrep : TestCore
  {
    #region Internal methods
    
    
    #region BrepDump
    /// <summary>
    /// Prints the topology of one entity as nested, numbered lines. Each counter is reset inside
    /// its parent's loop and pre-incremented, so numbers are one-based positions within the parent:
    /// the second face of any shell prints "Face number 2". A failure while constructing the Brep
    /// is not caught here and reaches the caller. A failure while walking one face's loops or edges
    /// is caught per face, and the dump goes on with the next face.
    /// </summary>
    public static void BrepDump(Entity ent)
    {
      // The using block releases the native B-rep when the dump finishes, including when an
      // exception leaves the method.
      using( Brep brep = new Brep(ent) )
      {
        int iComplex = 0;
        foreach (Complex complex in brep.Complexes)  
        {
          TestCore.WriteLine("  Complex number {0}", ++iComplex);

          int iShell = 0;
          foreach (Shell shell in complex.Shells)  
          {
            // ShellType is printed next to the position so inner and outer shells of the same
            // complex can be told apart in the log.
            TestCore.WriteLine("    Shell number {0} with type {1}", ++iShell, shell.ShellType);

            int iFace = 0;

            Complex old = shell.Complex;

            foreach( Face face in shell.Faces )    
            {
              TestCore.WriteLine("      Face number {0}", ++iFace);
              
              // The face surface is a fresh wrapper on every face and is released at the end of
              // each face iteration, before the next face is fetched.
              using(Teigha.Geometry.Surface surf = face.Surface)
              {
                bool fOrientSurf = face.IsOrientToSurface;
                face.GetSurfaceAsNurb();

                // The same loop collection is both enumerated explicitly here and walked by the
                // foreach below. Each GetEnumerator call gives an independent enumerator.
                FaceLoopCollection faceloops = face.Loops;
                FaceLoopEnumerator faceloopsEnum = faceloops.GetEnumerator();

                _ = faceloopsEnum.Current;

                // This try covers the whole loop-and-edge walk of one face. The bare catch accepts
                // any exception type, so the dump writes its message and moves to the next face
                // rather than ending.
                try
                {
                  int iLoop = 0;
                  foreach( BoundaryLoop loop in faceloops )
                  {
                    TestCore.WriteLine("        Loop number {0}", ++iLoop);

                    int iEdge = 0;
                    
                    // An explicit LoopEdgeEnumerator is used instead of foreach because the
                    // orientation of an edge within its loop belongs to the enumerator's current
                    // position, not to the Edge object. The cast gives null only if GetEnumerator
                    // returned another type.
                    LoopEdgeEnumerator edgesEnum = loop.Edges.GetEnumerator() as LoopEdgeEnumerator;
                    while( edgesEnum.MoveNext() )
                    {
                      Edge edge = edgesEnum.Current;

                      // Perimeter length is computed for every edge before printing, so an edge
                      // whose length cannot be measured raises inside the try and ends this face's
                      // walk.
                      double dPerimLength = edge.GetPerimeterLength();

                      // This must be read after MoveNext and before the next MoveNext. Otherwise
                      // it would describe a different edge of the loop.
                      bool fIsEdgeOrientToLoop = edgesEnum.IsEdgeOrientToLoop;
                      
                      // The format string carries embedded newlines, so each edge prints as six
                      // lines. Arguments 0 to 5 are the running edge number, the two vertex
                      // points, the edge's own curve orientation, the loop orientation and the
                      // perimeter length.
                      TestCore.WriteLine("          Edge number {0}: \n"+
                                         "          Vertex 1: {1}\n"+
                                         "          Vertex 2: {2}\n"+
                                         "   IsOrientToCurve: {3}\n" +
                                         "   IsEdgeOrientToLoop: {4}\n" +
                                         "   PerimeterLength: {5}",
                                         ++iEdge,
                                         edge.Vertex1.Point, edge.Vertex2.Point, edge.IsOrientToCurve,
                                         fIsEdgeOrientToLoop, dPerimLength);


                      // edge.Curve returns a new Curve3d that the using block disposes. Only
                      // elliptical arcs get extra output: their normal, written straight to
                      // System.Console and not through TestCore.
                      using (Curve3d crv = edge.Curve)
                      {
                        if( crv is EllipticalArc3d)
                        {
                          EllipticalArc3d arc = crv as EllipticalArc3d;
                          System.Console.WriteLine( "   EllipticalArc3d Normal - " + arc.Normal.ToString());
                        }
                      }
                    }
                  }
                }
                catch
                {
                  TestCore.WriteLine("\n" +
                                     "   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");
                }
              }
            }
          }
        }
      }
    }
    #endregion

    #region BrepTest
    /// <summary>
    /// Runs BrepDump in three stages. First it dumps a wedge built in memory and tries the same on
    /// a Line, a curve entity rather than a solid. Then it dumps every entity in the current space
    /// of cone.dwg, read into a second database. Last it saves the first database under the
    /// "BrepTest_" prefix.
    /// </summary>
    private void BrepTest()
    {
      using( Database db = CreateDatabase(true, true) )
      {
        using(Transaction tran = db.TransactionManager.StartTransaction() )
        {
          // The current space is opened for write through the ObjectId inside the transaction. The
          // finally block disposes it whether or not a dump throws.
          BlockTableRecord space = db.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
          try
          {
            // The wedge is never appended to the database. It exists only in memory and is
            // disposed when the using block ends.
            using(Solid3d sol = new Solid3d())
            {
              // The three arguments give the wedge's extents along X, Y and Z: 5, 6 and 7.
              sol.CreateWedge(5, 6, 7);
              BrepDump(sol);
            }

            try
            {
              // Any Teigha.BoundaryRepresentation.Exception raised for the Line is logged and the
              // test goes on. Other exception types are not caught here.
              BrepDump(new Line(new Point3d(1,1,1),new Point3d(5,5,5)));
            }
            catch (Teigha.BoundaryRepresentation.Exception exc)
            {
              // The inner exception's message, when present, is logged before the outer one, so
              // the log reads from the deeper cause outward.
              if (exc.InnerException != null)
                TestCore.WriteToLog(exc.InnerException.Message);
              TestCore.WriteToLog(exc.Message);
            }
          }
          finally
          {
            space.Dispose();
          }
          // Commit is reached only when nothing escaped the try/finally. An uncaught exception
          // skips it and leaves the method.
          tran.Commit();
        }

        // The file name and the "*.dwg" pattern are passed to GetFileForRead, which supplies the
        // path that ReadDwgFile opens next.
        string fileForRead = GetFileForRead("cone.dwg", "*.dwg");
        using( Database dwg = CreateDatabase(false, true) )
        {
          // The drawing is read into a database separate from the one created above, so nothing
          // from cone.dwg ends up in the saved output.
          dwg.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");


          using (Transaction tran = dwg.TransactionManager.StartTransaction())
          {
            // The block is opened for read only to enumerate its ObjectIds. Each entity is then
            // opened for write on its own and disposed after its dump.
            using( BlockTableRecord space = tran.GetObject(dwg.CurrentSpaceId, OpenMode.ForRead, false) as BlockTableRecord )
            {
              foreach( ObjectId id in space )
              {
                using (Entity ent = (Entity)tran.GetObject(id, OpenMode.ForWrite))
                {
                  try
                  {
                    // A B-rep failure on one entity is logged by the catch below and the foreach
                    // moves on to the next ObjectId.
                    BrepDump(ent);
                  }
                  catch (Teigha.BoundaryRepresentation.Exception exc)
                  {
                    if (exc.InnerException != null)
                      TestCore.WriteToLog(exc.InnerException.Message);
                    TestCore.WriteToLog(exc.Message);
                  }
                }
              }
            }
            // Abort discards whatever the transaction opened or touched. The read database is
            // never saved.
            tran.Abort();
          }
        }

        // String.Format with no arguments returns the text unchanged, so SaveAs receives the
        // literal prefix.
        SaveAs(db, String.Format("BrepTest_"));
      }
    }
    #endregion
    #region ExtCurvesTest
    /// <summary>
    /// For each face, examines the first edge of the first loop only: two breaks stop the edge and
    /// loop walks after one pass. If that edge's curve is an ExternalCurve3d, it runs a series of
    /// queries and asserts on it. The asserts treat the curve as a straight, open segment: linear,
    /// planar, not closed, with a zero period. After the loop walk, when SpaModeler is available,
    /// the face is also converted to trimmed NURBS, and the external 2D contour curves get a
    /// similar set of checks.
    /// </summary>
    private void ExternalCurvesTest(Entity ent)
    {
      using( Brep brep = new Brep(ent) )
      {
        // Each using-with-while pair scopes the enumerator to its loop, so every level's
        // enumerator is disposed as soon as its children are exhausted.
        using( var complexes = brep.Complexes.GetEnumerator() )
        while(complexes.MoveNext())  
        {
          using(var shells = complexes.Current.Shells.GetEnumerator())
          while(shells.MoveNext())    
          {
            using(var faces = shells.Current.Faces.GetEnumerator())
            while(faces.MoveNext())    
            {
              Face face = faces.Current;

              _ = face.Loops.GetEnumerator().Current;

              // Only the loop-and-edge part is guarded. A System.Exception here is logged with its
              // message, and execution falls through to the trimmed-NURBS checks for the same
              // face.
              try
              {
                using(var faceloops = face.Loops.GetEnumerator())
                while (faceloops.MoveNext())
                {
                  using( var edges = faceloops.Current.Edges.GetEnumerator())
                  while (edges.MoveNext())
                  {
                    using( Teigha.Geometry.Curve3d curv = edges.Current.Curve )
                    {
                      // Curves of any other type are skipped, and control reaches the break that
                      // ends the edge walk.
                      if (curv is ExternalCurve3d )
                      {
                        ExternalCurve3d extCur = curv as ExternalCurve3d;

                        TestCore.WriteLine("extCur.IsLine = " + extCur.IsLine.ToString());
                        TestCore.WriteLine("extCur.IsRay = " + extCur.IsRay.ToString());
                        TestCore.WriteLine("extCur.IsLineSegment = " + extCur.IsLineSegment.ToString());
                        TestCore.WriteLine("extCur.IsEllipticalArc = " + extCur.IsEllipticalArc.ToString());
                        TestCore.WriteLine("extCur.IsCircularArc = " + extCur.IsCircularArc.ToString());
                        TestCore.WriteLine("extCur.IsNurbCurve = " + extCur.IsNurbCurve.ToString());
                        TestCore.WriteLine("extCur.IsDefined = " + extCur.IsDefined.ToString());
                        TestCore.WriteLine("extCur.IsNativeCurve = " + extCur.IsNativeCurve.ToString());

                        ExternalEntityKind extEnKind = extCur.ExternalCurveKind;
                        TestCore.WriteLine("extSurf.ExternalSurfaceKind = " + extEnKind.ToString());
                        // The asserts require the wrapped curve's kind to be DefaultEntityKind.
                        // Any other kind fails here, before the round-trip checks.
                        Assert(extEnKind == ExternalEntityKind.DefaultEntityKind);

                        Teigha.Geometry.Curve3d curvNat = extCur.NativeCurve;
                        TestCore.WriteLine("extSurf.IsOwnerOfCurve = " + extCur.IsOwnerOfCurve.ToString());

                        // The raw native pointer is wrapped again in a new ExternalCurve3d, first
                        // with the original kind, then with NoOwnership. SetToOwnCurve then
                        // switches that wrapper to owning the curve. This runs the Set overloads
                        // and the ownership switch on a pointer that a different wrapper still
                        // holds.
                        IntPtr extCurvPtr = extCur.ExternalCurve;
                        ExternalCurve3d extCurve = new ExternalCurve3d();

                        extCurve.Set(extCurvPtr, extEnKind);
                        extCurve.Set(extCurvPtr, ExternalEntityKind.NoOwnership);
                        extCurve.SetToOwnCurve();

                        ExternalCurve3d extCure3T = new ExternalCurve3d();

                        extCurve.Dispose();
                        extCurve.Dispose();

                        // The interval is read and written back unchanged, so SetInterval is
                        // called without altering the curve's range. The same interval is reused
                        // for the bounded box query further down.
                        Interval intCur = extCur.GetInterval();
                        extCur.SetInterval(intCur);

                        TestCore.WriteLine("extCur.StartPoint = " + extCur.StartPoint.ToString());
                        TestCore.WriteLine("extCur.EndPoint = " + extCur.EndPoint.ToString());

                        Assert(extCur.HasEndPoint);
                        Assert(extCur.HasStartPoint);

                        // Parameter 1.1 is an arbitrary value. It is evaluated to a point,
                        // converted back to a parameter, and the result must lie on the curve.
                        double paramForPoint = 1.1;

                        Point3d ptForParamExt = extCur.EvaluatePoint(paramForPoint);

                        TestCore.WriteLine("ptForParamExt = " + ptForParamExt.ToString());

                        double parOfpoint = extCur.GetParameterOf(ptForParamExt);

                        Assert(extCur.IsOn(parOfpoint));
                        TestCore.WriteLine("GetParameterOf = " + parOfpoint.ToString());


                        // The reversed curve starts where the original ends. The asserts require
                        // that start parameter to equal minus the original end parameter, and also
                        // to equal the original start parameter. Together they demand start =
                        // -end. For example, an original range of [-2, 2] gives an end parameter
                        // of 2, a reversed start of -2 and an original start of -2, which passes.
                        // Both comparisons use exact double equality.
                        double paramForEndPoint = extCur.GetParameterOf(extCur.EndPoint);

                        Curve3d curvReverse = extCur.GetReverseParameterCurve();

                        double paramForEndReverce = curvReverse.GetParameterOf(curvReverse.StartPoint);
                        curvReverse.Dispose();

                        double paramForStartPoint = extCur.GetParameterOf(extCur.StartPoint);

                        Assert(paramForEndPoint == -paramForEndReverce);
                        Assert(paramForStartPoint == paramForEndReverce);

                        Assert(!extCur.IsClosed());

                        // The 1.0 initialiser is always overwritten, because an out argument must
                        // be assigned by the callee. The assert therefore checks the period
                        // IsPeriodic reports, which must be exactly 0.0.
                        double period = 1.0;
                        extCur.IsPeriodic(out period);
                        Assert(0.0 == period);

                        Line3d lineLinear;
                        // IsLinear returns the supporting Line3d. That line is then used as the
                        // partner for IsCoplanarWith, so the curve is tested against its own line.
                        Assert(extCur.IsLinear(out lineLinear));

                        //plane1 is coplanar to curv (line)
                        Teigha.Geometry.Plane plane1;
                        Assert(extCur.IsCoplanarWith(lineLinear, out plane1));

                        Teigha.Geometry.Plane surf1Plane;
                        Assert(extCur.IsPlanar(out surf1Plane));

                        // The point (1,1,0) is the probe for distance, closest point and normal
                        // point. Only the closest point is asserted: it must lie on the curve.
                        Teigha.Geometry.Point3d pt = new Teigha.Geometry.Point3d(1, 1, 0);

                        double dist = extCur.GetDistanceTo(pt);
                        TestCore.WriteLine("DistanceTo {0} = {1}", pt, dist);

                        PointOnCurve3d poc3d = extCur.GetClosestPointTo(pt);
                        TestCore.WriteLine("surf.ClosestPointTo({0}) = {1}", pt, poc3d.Point);
                        PointOnCurve3d poc3dn = extCur.GetNormalPoint(poc3d.Point);
                        TestCore.WriteLine("surf.GetNormalPoint({0}) = {1}", pt, poc3dn.Point);

                        // The area is taken between parameters 1 and 2 and only logged. poc3dn is
                        // released right after, since nothing below uses it.
                        double area = extCur.GetArea(1, 2);
                        TestCore.WriteLine("extCur.GetArea(1, 2) = {0}", area);
                        poc3dn.Dispose();

                        Assert(extCur.IsOn(poc3d.Point));

                        BoundBlock3d boundBlock3d = extCur.BoundBlock;
                        TestCore.WriteLine("extCur.BoundBlock = {0}", boundBlock3d);

                        // intCur is the full interval read earlier, so this bound block covers the
                        // same parameter range as the BoundBlock property above.
                        BoundBlock3d boundBlock3d2d = extCur.GetBoundBlockOf(intCur);
                        TestCore.WriteLine("extCur.BoundBlock({0}) = {1}", intCur, boundBlock3d2d);

                        Entity3d ent3dsing;
                        extCur.IsDegenerate(out ent3dsing);

                        Teigha.Geometry.Point3d pnt = new Teigha.Geometry.Point3d(1, 2, 0);
                        Teigha.Geometry.Vector3d vect = new Teigha.Geometry.Vector3d(0, 1, 0);
                        // The closest point to (1,2,0) is projected along +Y. The result is
                        // released at once because only the call itself is under test.
                        PointOnCurve3d proj3d = extCur.GetProjectedClosestPointTo(pnt, vect);
                        proj3d.Dispose();

                        Teigha.Geometry.Plane plane = new Teigha.Geometry.Plane( new Teigha.Geometry.Point3d(1,1,0), new Teigha.Geometry.Vector3d(0,0,1));

                        // The length between parameters 1 and 2 is computed with a fitting
                        // tolerance of 1e-10 and logged, not asserted.
                        double length = extCur.GetLength(1, 2, 1E-10);
                        TestCore.WriteLine("extCur.GetLength(1, 2, 1e-10) = {0}", length);

                        BoundBlock3d boundBlock3d2dOrtho = extCur.OrthoBoundBlock;
                        TestCore.WriteLine("extCur.OrthoBoundBlock = {0}", boundBlock3d2dOrtho);

                        // The plane through (1,1,0) with a +Z normal is the projection target
                        // here. The result is discarded, so only the call's completion is tested.
                        extCur.GetProjectedEntity(plane, Vector3d.ZAxis, Tolerance.Global);

                        curvNat.Dispose();

                        extCur.Dispose();
                      }
                    }

                    // This break ends the edge walk after the first edge, whether or not it was
                    // external.
                    break;
                  }
                  // This break ends the loop walk after the first loop, so each face contributes
                  // at most one edge to the checks above.
                  break;
                }
              }
              catch (System.Exception exc)
              {
                TestCore.WriteLine("\n" +
                                   "   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");        
                TestCore.WriteLine("Exception = " + exc.Message);        

              }
              
              // Runs for every face, even if the loop walk above threw. Each trimmed NURBS surface
              // yields contours, and each contour yields 3D and 2D curves. The 3D curves are
              // disposed unexamined. Only 2D curves that are ExternalCurve2d are checked. Every 2D
              // curve, contour and surface is disposed after use.
              if (TestAux.CheckSpaModeler())
              {
                Teigha.Geometry.ExternalBoundedSurface[] pNurbSurface = face.GetSurfaceAsTrimmedNurbs();

                foreach( ExternalBoundedSurface pSurf in pNurbSurface)
                {
                  foreach( CurveBoundary curveBoundary in pSurf.GetContours())
                  {

                    CurveBoundaryData conDat = curveBoundary.Contour;

                    foreach( Curve3d crv3 in conDat.GetCurve3ds() )
                    {
                      crv3.Dispose();
                    }

                    foreach( Curve2d curv2 in conDat.GetCurve2ds() )
                    {
                      if( curv2 is ExternalCurve2d)
                      {
                        ExternalCurve2d extCur = curv2 as ExternalCurve2d;

                        TestCore.WriteLine("extCur.IsNurbCurve = " + extCur.IsNurbCurve.ToString());
                        TestCore.WriteLine("extCur.IsDefined = " + extCur.IsDefined.ToString());
                        TestCore.WriteLine("extSurf.IsOwnerOfCurve = " + extCur.IsOwnerOfCurve.ToString());
                        
                        ExternalEntityKind extEnKind = extCur.ExternalCurveKind;
                        TestCore.WriteLine("extSurf.ExternalSurfaceKind = " + extEnKind.ToString());
                        // As in the 3D case, the kind must be DefaultEntityKind before the pointer
                        // is wrapped again with other kinds.
                        Assert(extEnKind == ExternalEntityKind.DefaultEntityKind);


                        NurbCurve2d someEntity = extCur.NurbCurve;
                        IntPtr extCurvPtr = extCur.ExternalCurve;

                        ExternalCurve2d extCurve = new ExternalCurve2d();

                        // The 2D pointer is wrapped again with the original kind, then with
                        // NoOwnership, then switched to owning, in the same sequence as the 3D
                        // checks.
                        extCurve.Set(extCurvPtr, extEnKind);
                        extCurve.Set(extCurvPtr, ExternalEntityKind.NoOwnership);
                        extCurve.SetToOwnCurve();

                        ExternalCurve2d extCure3T = new ExternalCurve2d();

                        Interval intCur = extCur.GetInterval();
                        extCur.SetInterval(intCur);

                        TestCore.WriteLine("extCur.StartPoint = " + extCur.StartPoint.ToString());
                        TestCore.WriteLine("extCur.EndPoint = " + extCur.EndPoint.ToString());

                        Assert(extCur.HasEndPoint);
                        Assert(extCur.HasStartPoint);

                        double paramForPoint = 1.1;
                        // The same arbitrary parameter 1.1 is evaluated. Unlike the 3D checks, the
                        // IsOn result for the recovered parameter is not asserted.
                        Point2d ptForParamExt = extCur.EvaluatePoint(paramForPoint);
                        TestCore.WriteLine("ptForParamExt = " + ptForParamExt.ToString());

                        double parOfpoint = extCur.GetParameterOf(ptForParamExt);
                        extCur.IsOn(parOfpoint);
                        TestCore.WriteLine("GetParameterOf = " + parOfpoint.ToString());

                        // Same reversal rule as in 3D: the asserts together require the start
                        // parameter to be the negation of the end parameter. The reversed curve is
                        // disposed only after both comparisons.
                        double paramForEndPoint = extCur.GetParameterOf(extCur.EndPoint);

                        Curve2d curvReverse = extCur.GetReverseParameterCurve();


                        double paramForEndReverce = curvReverse.GetParameterOf(curvReverse.StartPoint);

                        double paramForStartPoint = extCur.GetParameterOf(extCur.StartPoint);

                        Assert(paramForEndPoint == -paramForEndReverce);
                        Assert(paramForStartPoint == paramForEndReverce);
                        curvReverse.Dispose();

                        Assert(!extCur.IsClosed());

                        double period = 1.0;
                        // The period is not asserted in 2D. The curve must still be linear and not
                        // closed.
                        extCur.IsPeriodic(out period);

                        Line2d lineLinear;
                        Assert(extCur.IsLinear(out lineLinear));

                        Point2d ptNormal = new Point2d(1.0,1.0);
                        extCur.GetNormalPoint(ptNormal);

                        Point2d pt = new Point2d(1, 1);
                        PointOnCurve2d pcp2d = extCur.GetClosestPointTo(pt);
                        TestCore.WriteLine("surf.ClosestPointTo({0}) = {1}", pt, pcp2d.Point);

                        BoundBlock2d boundBlock2d = extCur.BoundBlock;
                        TestCore.WriteLine("extCur.BoundBlock = {0}", boundBlock2d);

                        Entity2d ent2dsing;
                        extCur.IsDegenerate(out ent2dsing);
                      }
                      // Disposed whether or not the curve was external, so every 2D curve of the
                      // contour is released.
                      curv2.Dispose();
                    }

                    curveBoundary.Dispose(); 
                  }

                  pSurf.Dispose( );
                }
              }
              
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads Surface.dwg and runs the external-curve checks on every entity in its current space. A
    /// Teigha.BoundaryRepresentation.Exception from one entity is logged, and the rest still run.
    /// The transaction is neither committed nor aborted explicitly; it ends when its using block
    /// disposes it.
    /// </summary>
    private void ExtCurvesTest()
    {
      using( Database db = CreateDatabase(true, true) )
      {
        string fileForRead = GetFileForRead("Surface.dwg", "*.dwg");
        using( Database dwg = CreateDatabase(false, true) )
        {
          dwg.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
          using (Transaction tran = dwg.TransactionManager.StartTransaction())
          {
            using( BlockTableRecord space = tran.GetObject(dwg.CurrentSpaceId, OpenMode.ForRead, false) as BlockTableRecord )
            {
              foreach( ObjectId id in space )
              {
                using (Entity ent = (Entity)tran.GetObject(id, OpenMode.ForWrite))
                {
                  try
                  {
                    ExternalCurvesTest(ent);
                  }
                  catch (Teigha.BoundaryRepresentation.Exception exc)
                  {
                    if (exc.InnerException != null)
                      TestCore.WriteToLog(exc.InnerException.Message);
                    TestCore.WriteToLog(exc.Message);
                  }
                }
              }
            }
          }
        }

        SaveAs(db, String.Format("ExternalCurvesTest_"));
      }
    }
    #endregion
    #region ExternalTest
    /// <summary>
    /// For every face, runs surface checks that do not depend on the surface type: normal reversal,
    /// a parameter round trip at (1,1), and, with SpaModeler, distance and closest-point queries.
    /// Faces whose surface is an ExternalBoundedSurface also get type flags, contour count and kind
    /// printed. Their external base surface is examined and its pointers are wrapped again. The
    /// surface and both reversed copies are disposed at the end of each face.
    /// </summary>
    private void ExternalTest(Entity ent)
    {
      using( Brep brep = new Brep(ent) )
      {
        Teigha.Geometry.Matrix3d transformation;
        brep.HasTransformation(out transformation);

        using( var complexes = brep.Complexes.GetEnumerator() )
        while(complexes.MoveNext())  
        {
          using(var shells = complexes.Current.Shells.GetEnumerator())
          while(shells.MoveNext())    
          {
            using(var faces = shells.Current.Faces.GetEnumerator())
            while(faces.MoveNext())    
            {
              Face face = faces.Current;
              Teigha.Geometry.Surface surf = face.Surface;

              // v2 records the flag before ReverseNormal is read. The asserts require that reading
              // ReverseNormal flips the flag on surf itself, and that the returned surface reports
              // the same new value. If v2 was false, both must now be true.
              bool v2 = surf.IsNormalReversed;
              Teigha.Geometry.Surface surfRN = surf.ReverseNormal;
              Assert(surf.IsNormalReversed == surfRN.IsNormalReversed);
              Assert(surf.IsNormalReversed != v2);

              // Reversing the reversed surface produces a third wrapper. It is not asserted, only
              // disposed with the others.
              Teigha.Geometry.Surface surfRNR = surfRN.ReverseNormal;

              // The parameter (1,1) is used for the round trip on surf after the type-specific
              // block, so every face goes through it.
              Point2d ptForParam = new Point2d(1,1);

              if (surf is Teigha.Geometry.ExternalBoundedSurface)
              {
                Teigha.Geometry.ExternalBoundedSurface extSurf = surf as Teigha.Geometry.ExternalBoundedSurface;

                TestCore.WriteLine("extBoundedSurf.IsPlane = " + extSurf.IsPlane.ToString());
                TestCore.WriteLine("extBoundedSurf.IsSphere = " + extSurf.IsSphere.ToString());
                TestCore.WriteLine("extBoundedSurf.IsCylinder = " + extSurf.IsCylinder.ToString());
                TestCore.WriteLine("extBoundedSurf.IsCone = " + extSurf.IsCone.ToString());
                TestCore.WriteLine("extBoundedSurf.IsTorus = " + extSurf.IsTorus.ToString());
                TestCore.WriteLine("extBoundedSurf.IsNurbs = " + extSurf.IsNurbs.ToString());
                TestCore.WriteLine("extBoundedSurf.IsDefined = " + extSurf.IsDefined.ToString());
                TestCore.WriteLine("extBoundedSurf.IsExternalSurface = " + extSurf.IsExternalSurface.ToString());
                TestCore.WriteLine("extBoundedSurf.IsOwnerOfSurface = " + extSurf.IsOwnerOfSurface.ToString());

                // The contour count is queried only when SpaModeler is available.
                if (TestAux.CheckSpaModeler())
                {
                  int contNum = extSurf.NumContours;
                  TestCore.WriteLine("extBoundedSurf.NumContours = " + contNum.ToString());
                }

                ExternalEntityKind extEnKind = extSurf.ExternalSurfaceKind;
                TestCore.WriteLine("extBoundedSurf.ExternalSurfaceKind = " + extEnKind.ToString());
                Assert(extEnKind == ExternalEntityKind.DefaultEntityKind);

                // The raw definition pointer is kept for the later test that wraps it again in a
                // fresh ExternalBoundedSurface.
                IntPtr extSurfPtr = extSurf.ExternalSurfaceDefinition;

                Teigha.Geometry.Surface baseSurf = extSurf.BaseSurface;

                // BaseSurface and ExternalBaseSurface are separate wrappers. Both are disposed at
                // the end of this block, and only the external one is examined in detail.
                Teigha.Geometry.Surface extBaseSurf = extSurf.ExternalBaseSurface;
                if (extBaseSurf is Teigha.Geometry.ExternalSurface)
                {
                  Teigha.Geometry.ExternalSurface extBaseSurf1 = extBaseSurf as Teigha.Geometry.ExternalSurface;

                  TestCore.WriteLine("extSurf.IsPlane = " + extBaseSurf1.IsPlane.ToString());
                  TestCore.WriteLine("extSurf.IsSphere = " + extBaseSurf1.IsSphere.ToString());
                  TestCore.WriteLine("extSurf.IsCylinder = " + extBaseSurf1.IsCylinder.ToString());
                  TestCore.WriteLine("extSurf.IsCone = " + extBaseSurf1.IsCone.ToString());
                  TestCore.WriteLine("extSurf.IsTorus = " + extBaseSurf1.IsTorus.ToString());
                  TestCore.WriteLine("extSurf.IsNurbSurface = " + extBaseSurf1.IsNurbSurface.ToString());
                  TestCore.WriteLine("extSurf.IsDefined = " + extBaseSurf1.IsDefined.ToString());
                  TestCore.WriteLine("extSurf.IsNativeSurface = " + extBaseSurf1.IsNativeSurface.ToString());
                  TestCore.WriteLine("extSurf.IsOwnerOfSurface = " + extBaseSurf1.IsOwnerOfSurface.ToString());

                  ExternalEntityKind extEnKind2 = extBaseSurf1.ExternalSurfaceKind;
                  TestCore.WriteLine("extSurf.ExternalSurfaceKind = " + extEnKind2.ToString());
                  Assert(extEnKind2 == ExternalEntityKind.DefaultEntityKind);


                  Teigha.Geometry.Surface nativeEntity = extBaseSurf1.nativeSurface;
                  IntPtr extSurfPtr2 = extBaseSurf1.ExternalSurfaceDefiniton;

                  // The base surface's pointer is wrapped again with the outer surface's kind,
                  // then with NoOwnership, and the wrapper is then made owning. This exercises Set
                  // and SetToOwnSurface on ExternalSurface.
                  ExternalSurface extSur = new ExternalSurface();
                  
                  extSur.Set(extSurfPtr2, extEnKind);
                  extSur.Set(extSurfPtr2, ExternalEntityKind.NoOwnership);
                  extSur.SetToOwnSurface();

                  ExternalSurface extSurf2 = new ExternalSurface();
                  extSurf2 = extSur;
                  extSur.Dispose();
                  extSurf2.Dispose();

                  TestCore.WriteLine("surf.IsClosedInU() = " + extBaseSurf.IsClosedInU().ToString());
                  TestCore.WriteLine("surf.IsClosedInV() = " + extBaseSurf.IsClosedInV().ToString());
                  Interval[] intervals = extBaseSurf.GetEnvelope();

                  Teigha.Geometry.Point2d ptForParam2 = new Teigha.Geometry.Point2d(1, 1);
                  // The point at (1,1) is mapped back to parameters and must equal (1,1) under
                  // Point2d's == operator.
                  Teigha.Geometry.Point3d ptForParam3 = extBaseSurf.EvaluatePoint(ptForParam2);
                  TestCore.WriteLine("ptForParamExt = " + ptForParam3.ToString());
                  Teigha.Geometry.Point2d ptParExt = extBaseSurf.ParameterOf(ptForParam3);
                  Assert(ptForParam2 == ptParExt);

                  // The probe (2,5,1) is used only inside the SpaModeler branch: for a distance, a
                  // closest point, and the two ways of reading a PointOnSurface.
                  Teigha.Geometry.Point3d pt = new Teigha.Geometry.Point3d( 2, 5, 1 );
                  if (TestAux.CheckSpaModeler())
                  {
                    double dist = extBaseSurf.DistanceTo(pt);
                    TestCore.WriteLine("DistanceTo {0} = {1}", pt, dist);

                    Teigha.Geometry.Point3d ptCP = extBaseSurf.ClosestPointTo(pt);
                    TestCore.WriteLine("surf.ClosestPointTo({0}) = {1}", pt, ptCP);

                    PointOnSurface pc = extBaseSurf.GetClosestPointTo(pt);
                    Point2d ptParam = pc.Parameter;
                    // GetPoint with the stored parameter and GetPoint with no argument are both
                    // called. Only the second is logged, and neither is compared here.
                    Teigha.Geometry.Point3d ptGet = pc.GetPoint(ptParam);
                    Teigha.Geometry.Point3d ptByPoE = pc.GetPoint();

                    TestCore.WriteLine("GetPoint = {0}", ptByPoE);

                    pc.Dispose();
                  }
                }

                // The bounded surface's own pointer from above is wrapped in a new
                // ExternalBoundedSurface without ownership, then switched to owning.
                ExternalBoundedSurface extSurf3 = new ExternalBoundedSurface();

                extSurf3.Set(extSurfPtr, ExternalEntityKind.NoOwnership);
                extSurf3.SetToOwnSurface();

                ExternalBoundedSurface extSurf4 = new ExternalBoundedSurface();

                extSurf3.Dispose();
                extSurf3.Dispose();

                extBaseSurf.Dispose( );
                baseSurf.Dispose( );
              }

              // These queries run on every face surface, external or not. The parameter round trip
              // at (1,1) must return exactly the starting parameter.
              TestCore.WriteLine("surf.IsClosedInU() = " + surf.IsClosedInU().ToString());
              TestCore.WriteLine("surf.IsClosedInV() = " + surf.IsClosedInV().ToString());
              surf.GetEnvelope();

              Point3d ptByParam = surf.EvaluatePoint(ptForParam);
              TestCore.WriteLine("ptForParam = " + ptByParam.ToString());
              Point2d ptParamBack = surf.ParameterOf(ptByParam);
              Assert(ptForParam == ptParamBack);

              Point3d ptSurf = new Point3d(2, 5, 1);
              if (TestAux.CheckSpaModeler())
              {
                double distSurf = surf.DistanceTo(ptSurf);
                TestCore.WriteLine("DistanceTo {0} = {1}", ptSurf, distSurf);

                Point3d ptClosest = surf.ClosestPointTo(ptSurf);
                TestCore.WriteLine("surf.ClosestPointTo({0}) = {1}", ptSurf, ptClosest);

                // The closest point found directly must equal the point evaluated from the
                // PointOnSurface's parameter, by exact Point3d equality.
                PointOnSurface pcSurf = surf.GetClosestPointTo(ptSurf);
                Point3d ptOnSurf = pcSurf.GetPoint(pcSurf.Parameter);
                Assert(ptClosest == ptOnSurf);

                Point3d ptPoint = pcSurf.GetPoint();
                TestCore.WriteLine("GetPoint = {0}", ptPoint);

                pcSurf.Dispose();
              }

              // All three surface wrappers made for this face are released before the next face is
              // fetched.
              surf.Dispose();
              surfRN.Dispose();
              surfRNR.Dispose();
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads Surface.dwg and runs ExternalTest on each entity in its current space. Each entity is
    /// opened for write and disposed after its checks. A Teigha.BoundaryRepresentation.Exception is
    /// logged with its inner message first.
    /// </summary>
    private void ExtTest()
    {
      using( Database db = CreateDatabase(true, true) )
      {
        string fileForRead = GetFileForRead("Surface.dwg", "*.dwg");
        using( Database dwg = CreateDatabase(false, true) )
        {
          dwg.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
          using (Transaction tran = dwg.TransactionManager.StartTransaction())
          {
            using( BlockTableRecord space = tran.GetObject(dwg.CurrentSpaceId, OpenMode.ForRead, false) as BlockTableRecord )
            {
              foreach( ObjectId id in space )
              {
                using (Entity ent = (Entity)tran.GetObject(id, OpenMode.ForWrite))
                {
                  try
                  {
                    ExternalTest(ent);
                  }
                  catch (Teigha.BoundaryRepresentation.Exception exc)
                  {
                    if (exc.InnerException != null)
                      TestCore.WriteToLog(exc.InnerException.Message);
                    TestCore.WriteToLog(exc.Message);
                  }
                }
              }
            }
          }
        }

        SaveAs(db, String.Format("ExternalTest_"));
      }
    }
    #endregion
    #region Brep Create Test
    /// <summary>
    /// Selects which B-rep class testBrepCreation constructs. The seven members map one-to-one to
    /// the constructors of Brep, Face, Edge, Vertex, Shell, Complex and BoundaryLoop.
    /// </summary>
    private enum BrepTypes
    {
      Brep,
      Face,
      Edge,
      Vertex,
      Shell,
      Complex,
      Loop,
    }

    /// <summary>
    /// Asserts that building the chosen B-rep object from the path fails with
    /// Teigha.BoundaryRepresentation.Exception carrying exactly errSt. fRes becomes true only
    /// inside the catch, so a construction that succeeds makes the final Assert fail. An exception
    /// of another type is not caught and leaves the method.
    /// </summary>
    private void testBrepCreation(BrepTypes type, FullSubentityPath pathId, ErrorStatus errSt)
    {
      bool fRes = false;
      try
      {
        switch (type)
        {
          case BrepTypes.Brep:
            {
              new Brep(pathId);
            }
            break;
          case BrepTypes.Face:
            {
              new Face(pathId);
            }
            break;
          case BrepTypes.Edge:
            {
              new Edge(pathId);
            }
            break;
          case BrepTypes.Vertex:
            {
              new Vertex(pathId);
            }
            break;
          case BrepTypes.Shell:
            {
              new Shell(pathId);
            }
            break;
          case BrepTypes.Complex:
            {
              new Complex(pathId);
            }
            break;
          case BrepTypes.Loop:
            {
              new BoundaryLoop(pathId);
            }
            break;
        }
      }
      catch (Teigha.BoundaryRepresentation.Exception exc)
      {
        // The status is compared before fRes is set, so a wrong code is reported as its own
        // assertion.
        Assert(exc.ErrorStatus == errSt);
        fRes = true;
      }

      Assert(fRes);
    }

    private void testBrepSubentityCreationByPath(ObjectId[] arrId, ObjectId[] arrIdLn)
    {
      // A zero-length ObjectId array gives a path that names no object at all.
      ObjectId[] arrIdNull = new ObjectId[0];

      Teigha.DatabaseServices.FullSubentityPath pathIdNull = new Teigha.DatabaseServices.FullSubentityPath(arrIdNull, new Teigha.DatabaseServices.SubentityId(SubentityType.Null, IntPtr.Zero));

      //Region subent
      Teigha.DatabaseServices.FullSubentityPath pathIdRegionFace = new Teigha.DatabaseServices.FullSubentityPath(arrId, new Teigha.DatabaseServices.SubentityId(SubentityType.Null, IntPtr.Zero));
      //Solid
      Teigha.DatabaseServices.FullSubentityPath pathIdSolidFace = new Teigha.DatabaseServices.FullSubentityPath(arrId, new Teigha.DatabaseServices.SubentityId(SubentityType.Null, (System.IntPtr)2));
      // The variable names do not follow the subentity types they hold. pathIdSolidFace is
      // Null-typed with index 2. pathIdSolidEdge is Face-typed with index 1, pathIdSolidVertex is
      // Edge-typed with index 1, pathIdPlaneFace is Vertex-typed with index 2, and
      // pathIdPlaneClone is Class-typed with index 2. The constructors succeed only with the
      // matching type.
      Teigha.DatabaseServices.FullSubentityPath pathIdSolidEdge = new Teigha.DatabaseServices.FullSubentityPath(arrId, new Teigha.DatabaseServices.SubentityId(SubentityType.Face, (System.IntPtr)1));
      Teigha.DatabaseServices.FullSubentityPath pathIdSolidVertex = new Teigha.DatabaseServices.FullSubentityPath(arrId, new Teigha.DatabaseServices.SubentityId(SubentityType.Edge, (System.IntPtr)1));

      Teigha.DatabaseServices.FullSubentityPath pathIdPlaneFace = new Teigha.DatabaseServices.FullSubentityPath(arrId, new Teigha.DatabaseServices.SubentityId(SubentityType.Vertex, (System.IntPtr)2));
      Teigha.DatabaseServices.FullSubentityPath pathIdPlaneClone = new Teigha.DatabaseServices.FullSubentityPath(arrId, new Teigha.DatabaseServices.SubentityId(SubentityType.Class, (System.IntPtr)2));
      
      // The line path uses the second id array with a Null type and index 0. It is the only path
      // whose object is a Line rather than the solid or plane surface.
      Teigha.DatabaseServices.FullSubentityPath pathIdLine = new Teigha.DatabaseServices.FullSubentityPath(arrIdLn, new Teigha.DatabaseServices.SubentityId(SubentityType.Null, (System.IntPtr)0));

      //BrepType.Brep
      testBrepCreation(BrepTypes.Brep, pathIdNull, (ErrorStatus)21);
      // Constructions made outside testBrepCreation must succeed, since any exception here aborts
      // the whole method. Brep accepts both Null-typed paths on the entity, with index 0 or 2. The
      // empty path before them, and the Face-, Edge-, Vertex- and Class-typed paths after them,
      // must fail with the listed codes.
      new Brep(pathIdRegionFace);
      new Brep(pathIdSolidFace);
      testBrepCreation(BrepTypes.Brep, pathIdSolidEdge, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Brep, pathIdSolidVertex, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Brep, pathIdPlaneFace, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Brep, pathIdPlaneClone, (ErrorStatus)189);
      // The path to the Line is expected to fail with a status different from the wrongly typed
      // paths. The codes are raw integers, checked only for equality.
      testBrepCreation(BrepTypes.Brep, pathIdLine, (ErrorStatus)39);

      //BrepType.Face
      testBrepCreation(BrepTypes.Face, pathIdRegionFace, (ErrorStatus)28);
      // For Face, only the Face-typed path (held in pathIdSolidEdge) is built outside the helper
      // and so must succeed. Every other path must fail with the listed code.
      testBrepCreation(BrepTypes.Face, pathIdSolidFace, (ErrorStatus)189);
      new Face(pathIdSolidEdge);
      testBrepCreation(BrepTypes.Face, pathIdSolidVertex, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Face, pathIdPlaneFace, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Face, pathIdPlaneClone, (ErrorStatus)189);

      //BrepType.Edge
      testBrepCreation(BrepTypes.Edge, pathIdRegionFace, (ErrorStatus)28);
      // For Edge, only the Edge-typed path (held in pathIdSolidVertex) must succeed.
      testBrepCreation(BrepTypes.Edge, pathIdSolidFace, (ErrorStatus)189);
      new Edge(pathIdSolidVertex);
      testBrepCreation(BrepTypes.Edge, pathIdSolidEdge, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Edge, pathIdPlaneFace, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Edge, pathIdPlaneClone, (ErrorStatus)189);

      //BrepType.Vertex
      testBrepCreation(BrepTypes.Vertex, pathIdRegionFace, (ErrorStatus)28);
      // For Vertex, only the Vertex-typed path (held in pathIdPlaneFace) must succeed.
      testBrepCreation(BrepTypes.Vertex, pathIdSolidFace, (ErrorStatus)189);
      new Vertex(pathIdPlaneFace);
      testBrepCreation(BrepTypes.Vertex, pathIdSolidEdge, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Vertex, pathIdSolidVertex, (ErrorStatus)189);
      testBrepCreation(BrepTypes.Vertex, pathIdPlaneClone, (ErrorStatus)189);
      
      //BrepType.Shell
      testBrepCreation(BrepTypes.Shell, pathIdNull, (ErrorStatus)4);
      // For Shell, every path, including the empty one and the Line path, must fail with one
      // shared status. A Shell cannot be built from any of these paths.
      testBrepCreation(BrepTypes.Shell, pathIdRegionFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Shell, pathIdSolidFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Shell, pathIdPlaneFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Shell, pathIdSolidEdge, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Shell, pathIdSolidVertex, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Shell, pathIdPlaneClone, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Shell, pathIdLine, (ErrorStatus)4);

      //BrepType.Complex
      testBrepCreation(BrepTypes.Complex, pathIdNull, (ErrorStatus)4);
      // Complex gets the same treatment as Shell: all eight paths must fail with the same status.
      testBrepCreation(BrepTypes.Complex, pathIdRegionFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Complex, pathIdSolidFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Complex, pathIdPlaneFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Complex, pathIdSolidEdge, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Complex, pathIdSolidVertex, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Complex, pathIdPlaneClone, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Complex, pathIdLine, (ErrorStatus)4);

      //BrepType.Loop
      testBrepCreation(BrepTypes.Loop, pathIdNull, (ErrorStatus)4);
      // BoundaryLoop also rejects all eight paths with the same status.
      testBrepCreation(BrepTypes.Loop, pathIdRegionFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Loop, pathIdSolidFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Loop, pathIdPlaneFace, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Loop, pathIdSolidEdge, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Loop, pathIdSolidVertex, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Loop, pathIdPlaneClone, (ErrorStatus)4);
      testBrepCreation(BrepTypes.Loop, pathIdLine, (ErrorStatus)4);
    }

    /// <summary>
    /// Runs the path-construction checks twice: first with paths to a wedge solid, then with paths
    /// to a plane surface built from a rectangular region. Both times a Line supplies the second id
    /// array. The entities are appended to the current space first, so they have ObjectIds that the
    /// paths can name. The transaction is committed only if both runs finish.
    /// </summary>
    private void BrepByPath_9922_Test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tran = db.TransactionManager.StartTransaction())
        {
          BlockTableRecord space = db.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
          try
          {
            Solid3d sol = new Solid3d();
            sol.CreateWedge(5, 6, 7);

            ObjectId[] arrId = new ObjectId[1];
            // AppendEntity returns the ObjectId that goes into the path array.
            // AddNewlyCreatedDBObject then registers the new solid with the transaction.
            arrId[0] = space.AppendEntity(sol);
            tran.AddNewlyCreatedDBObject(sol, true);

            // The line from (2,1,1) to (10,7,1) gives the Line path an ObjectId that refers to a
            // curve entity and not a solid.
            Line line1 = new Line(new Point3d(2, 1, 1), new Point3d(10, 7, 1));

            ObjectId[] arrIdLn = new ObjectId[1];
            arrIdLn[0] = space.AppendEntity(line1);
            tran.AddNewlyCreatedDBObject(line1, true);

            testBrepSubentityCreationByPath(arrId, arrIdLn);
            
            DBObjectCollection boundary = new DBObjectCollection();

            // The four vertices make a 40-by-30 rectangle from (-10,-10) to (30,20). Closed adds
            // the edge from the last vertex back to the first, so the boundary encloses an area.
            using (Polyline pline = new Polyline())
            {
              pline.AddVertexAt(0, new Point2d(-10, -10), 0, 0, 0);
              pline.AddVertexAt(1, new Point2d(-10, 20), 0, 0, 0);
              pline.AddVertexAt(2, new Point2d(30, 20), 0, 0, 0);
              pline.AddVertexAt(3, new Point2d(30, -10), 0, 0, 0);
              pline.Closed = true;

              space.AppendEntity(pline);
              tran.AddNewlyCreatedDBObject(pline, true);

              boundary.Add(pline);
            }

            // CreateFromCurves returns a collection of regions. Its first element is the region
            // made from the closed rectangle.
            DBObjectCollection curves = Teigha.DatabaseServices.Region.CreateFromCurves(boundary);
            Teigha.DatabaseServices.Region reg = ((Teigha.DatabaseServices.Region)(curves[0]));

            space.AppendEntity(reg);
            tran.AddNewlyCreatedDBObject(reg, true);

            // A PlaneSurface is made from the same region, and its ObjectId replaces the solid's
            // in the second run of path checks.
            PlaneSurface plane = new PlaneSurface();
            plane.CreateFromRegion((Teigha.DatabaseServices.Region)(curves[0]));

            ObjectId[] arrIdPl = new ObjectId[1];
            arrIdPl[0] = space.AppendEntity(plane);
            testBrepSubentityCreationByPath(arrIdPl, arrIdLn);
          }
          finally
          {
            // The current-space record is released even if a path check throws. In that case the
            // exception still leaves the method and Commit is skipped.
            space.Dispose();
          }
          tran.Commit();
        }
      }
    }
    #endregion
    #region BrHit_10126_Test
    /// <summary>
    /// Intersects a linear entity with any BrepEntity (a whole Brep or a single Face) and checks
    /// each returned Hit. iNumHits is passed to GetLineContainment. When bCheckHits is true,
    /// exactly that many hits must come back; when false, the count is only logged. The callers use
    /// false with larger counts such as 5. For each hit, the helper checks its flags and validation
    /// level, prints the entities involved, and queries point containment at the hit point.
    /// </summary>
    private void TestLineContainment(BrepEntity brp, Teigha.Geometry.LinearEntity3d ent, int iNumHits, bool bCheckHits)
    {
      TestCore.WriteLine("     LinearEntity3d type - {0}, NumHits - {1}", ent.GetType(), iNumHits);
      // Start and end points are printed only when present, since an infinite line has neither and
      // a ray has no end.
      if( ent.HasStartPoint )
        TestCore.WriteLine("StartPoint - {0}", ent.StartPoint);
      if (ent.HasEndPoint)
        TestCore.WriteLine("EndPoint - {0}", ent.EndPoint);

      Hit[] hits = brp.GetLineContainment(ent, iNumHits);

      Assert(hits != null);
      if(bCheckHits)
      {
        Assert(hits.Length == iNumHits);
      }

      TestCore.WriteLine("Number of hits - {0}", hits.Length);
      for (int index = 0; index < hits.Length; index++)
      {
        Hit pHit = hits[index];
        Assert(pHit.IsBrepChanged == false);

        // Setting the validation level and reading it back must give QuickBrep.
        pHit.ValidationLevel = ValidationLevel.QuickBrep;
        Assert(ValidationLevel.QuickBrep == pHit.ValidationLevel);

        Assert(pHit.IsNull == false);

        TestCore.WriteLine("Hit[{0}] = {1}", index, pHit.Point);
        TestCore.WriteLine("Hit[{0}] GetHashCode = {1}", index, pHit.GetHashCode());

        // The hit entity and the associated entity are each disposed right after their type is
        // printed.
        BrepEntity pBrpEntHit = pHit.EntityHit;
        TestCore.WriteLine("BrepEntityHit type - {0}", pBrpEntHit.GetType());
        pBrpEntHit.Dispose();

        BrepEntity pBrpEntAssoc = pHit.EntityAssociated;
        TestCore.WriteLine("BrepEntityAssociated type - {0}", pBrpEntAssoc.GetType());
        pBrpEntAssoc.Dispose();

        // EntityEntered may be null, so it is checked before GetType is called.
        BrepEntity pBrpEntEntered = pHit.EntityEntered;
        if (null == pBrpEntEntered)
          TestCore.WriteLine("BrepEntityEntered type - null");
        else
        {
          TestCore.WriteLine("BrepEntityEntered type - {0}", pBrpEntEntered.GetType());
          pBrpEntEntered.Dispose();
        }

        PointContainment ctrMode;
        // The entity returned for the hit point is disposed by the using block. Its type and the
        // containment mode are printed together.
        using ( BrepEntity pBrpPnt = brp.GetPointContainment(pHit.Point, out ctrMode) )
        {
          TestCore.WriteLine("BrepEntity - {0} PointContainment - {1}", ctrMode.ToString(), pBrpPnt.GetType());
        }
      }
      TestCore.WriteLine(" ");
    }

    /// <summary>
    /// Runs only when SpaModeler is available. It reads tube.dwg and, for two solids found by
    /// handle, checks the hit counts along rays in +X. It then builds a wedge, a box moved along +X
    /// and a torus moved along +Y in the same space, and probes them with lines, rays and segments.
    /// A Line entity with the same coordinates is added for each tube ray, and the drawing is saved
    /// under the "BrHit_10126_" prefix.
    /// </summary>
    private void BrHit_10126_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        string fileForRead = GetFileForRead("tube.dwg");
        using( Database db = CreateDatabase(false, true) )
        {
          db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

          using( Transaction tran = db.TransactionManager.StartTransaction() )
          {
            BlockTableRecord space = tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
            try
            {
              #region Lines for ObjectIDs
              {
                ObjectId id;
                // The handle here is decimal 406. When TryGetObjectId finds no object the whole
                // block is skipped, so no assertion runs for that solid.
                if (db.TryGetObjectId(new Handle(406), out id))
                {
                  using (Brep brp = new Brep(tran.GetObject(id, OpenMode.ForRead) as Solid3d))
                  {
                    PointContainment ctrMode;
                    // Two point-containment queries sit on the ray's line, at x = 10 and x = 15.
                    // The returned entity may be null, so its type is printed only when present.
                    using (BrepEntity pBrpPnt = brp.GetPointContainment(new Point3d(10, 9, 3), out ctrMode))
                    {
                      TestCore.WriteLine("PointContainment - {0}", ctrMode.ToString());
                      if (pBrpPnt != null)
                        TestCore.WriteLine("BrepEntity - {0} ", pBrpPnt.GetType());
                    }
                    using (BrepEntity pBrpPnt = brp.GetPointContainment(new Point3d(15, 9, 3), out ctrMode))
                    {
                      TestCore.WriteLine("PointContainment - {0}", ctrMode.ToString());
                      if (pBrpPnt != null)
                        TestCore.WriteLine("BrepEntity - {0} ", pBrpPnt.GetType());
                    }

                    // The ray starts at (10,9,3) and runs in +X through (30,9,3). The matching
                    // Line entity is appended only so the probe appears in the saved drawing.
                    Ray3d line = new Ray3d(new Point3d(10, 9, 3), new Point3d(30, 9, 3));
                    Line line1 = new Line(new Point3d(10, 9, 3), new Point3d(30, 9, 3));

                    space.AppendEntity(line1);
                    tran.AddNewlyCreatedDBObject(line1, true);

                    // The ray through this solid must produce exactly 4 hits.
                    TestLineContainment(brp, line, 4, true);
                  }
                }

                if (db.TryGetObjectId(new Handle(457), out id))
                {
                  using (Brep brp = new Brep(tran.GetObject(id, OpenMode.ForRead) as Solid3d))
                  {
                    // For the second solid the ray runs at y = 26 from x = 0 toward x = 50, and
                    // must produce exactly 4 hits against the whole Brep.
                    Ray3d line = new Ray3d(new Point3d(0, 26, 3), new Point3d(50, 26, 3));
                    Line line1 = new Line(new Point3d(0, 26, 3), new Point3d(50, 26, 3));

                    space.AppendEntity(line1);
                    tran.AddNewlyCreatedDBObject(line1, true);

                    TestLineContainment(brp, line, 4, true);

                    ObjectId[] arrId = new ObjectId[1];
                    arrId[0] = id;

                    // A Face is built from a Face-typed path with index 1 on the same solid. The
                    // same ray must hit that single face exactly twice.
                    using(Face face = new Face(new FullSubentityPath(arrId, new SubentityId(SubentityType.Face, (System.IntPtr)1))))
                    {
                      TestLineContainment(face, line, 2, true);
                    }
                  }
                }
              }
              #endregion

              #region linear entity intersections

              // The wedge is appended to the database before a Brep is built on it, so the later
              // save keeps it in the drawing.
              Solid3d pSol = new Solid3d();
              pSol.CreateWedge(5, 6, 7);

              space.AppendEntity(pSol);
              tran.AddNewlyCreatedDBObject(pSol, true);

              using( Brep brp = new Brep(pSol))
              {
                Line3d line;
                // Line3d is unbounded, so this line through (-1,-1,0) and (1,1,0) extends both
                // ways. With a count of 2 the result must have exactly 2 hits; with 5 the count is
                // only logged.
                Line3d line1 = new Line3d(new Point3d(-1, -1, 0), new Point3d(1, 1, 0));

                Point3dCollection ptColl = new Point3dCollection();
                ptColl.Add(new Point3d(0.0, 0.0, 0.0));
                ptColl.Add(new Point3d(-1.0, -1.0, 0.0));

                TestLineContainment(brp, line1, 2, true);
                TestLineContainment(brp, line1, 5, false);

                // This unbounded line lies along the X axis. The two points only fix its position
                // and direction.
                line = new Line3d(new Point3d(-4, 0, 0), new Point3d(5, 0, 0));

                TestLineContainment(brp, line, 2, true);


                // The ray starts at (-1,-1,0) and heads toward (1,1,0). It is checked exactly with
                // 2 and only logged with counts 1 and 5.
                Ray3d pRay = new Ray3d(new Point3d( -1, -1, 0), new Point3d( 1, 1, 0));

                TestLineContainment(brp, pRay, 2, true);
                TestLineContainment(brp, pRay, 1, false);
                TestLineContainment(brp, pRay, 5, false);


                // The bounded segment covers the same stretch as the ray's first two units, and
                // must also produce exactly 2 hits.
                LineSegment3d segment = new LineSegment3d(new Point3d( -1, -1, 0), new Point3d( 1, 1, 0));

                TestLineContainment(brp, segment, 2, true);
                TestLineContainment(brp, segment, 5, false);

                // This segment ends at (-1,-1,0), where the segment above starts, and is still
                // expected to return exactly 2 hits.
                LineSegment3d segment1 = new LineSegment3d(new Point3d(-2, -2, 0), new Point3d(-1, -1, 0));

                TestLineContainment(brp, segment1, 2, true);
                TestLineContainment(brp, segment1, 5, false);

                // This segment spans from (-4,-4,0) to (1,1,0). Its hit count is only logged.
                LineSegment3d segment2 = new LineSegment3d(new Point3d(-4, -4, 0), new Point3d(1, 1, 0));
                TestLineContainment(brp, segment2, 5, false);
              }
              #endregion

              #region linear extity "above"
              /////////Solid #2
              Solid3d pSol1 = new Solid3d();
              // The 2-by-2-by-2 box is appended and then displaced 10 units along X. The Brep
              // built below reflects the moved solid.
              pSol1.CreateBox(2, 2, 2);
              space.AppendEntity(pSol1);
              tran.AddNewlyCreatedDBObject(pSol1, true);

              pSol1.TransformBy(Matrix3d.Displacement(new Vector3d(10, 0, 0)));
              using( Brep brp = new Brep(pSol1))
              {
                // The four segments run from x = 8 or 9 to x = 11 or 12 around the moved box. Two
                // keep constant y and z: y = 1, z = 1, and y = 1, z = 0. All counts are only
                // logged.
                LineSegment3d segment = new LineSegment3d(new Point3d( 9, -1, -1), new Point3d( 11, 1, 1));
                TestLineContainment(brp, segment, 5, false);

                LineSegment3d segment1 = new LineSegment3d(new Point3d( 8, -1, -1), new Point3d( 12, 1, 1));
                TestLineContainment(brp, segment1, 5, false);

                LineSegment3d segment2 = new LineSegment3d(new Point3d( 8, 1, 1), new Point3d( 12, 1, 1));
                TestLineContainment(brp, segment2, 5, false);

                LineSegment3d segment3 = new LineSegment3d(new Point3d( 8, 1, 0), new Point3d( 12, 1, 0));
                TestLineContainment(brp, segment3, 5, false);
              }

              /////////Solid #3
              Solid3d pSol2 = new Solid3d();
              // The torus has radii 3 and 2 and is displaced 10 units along +Y. The segment at y =
              // 10, z = 0 spans x from -10 to 10 through the displaced centre.
              pSol2.CreateTorus(3,2);
              space.AppendEntity(pSol2);
              tran.AddNewlyCreatedDBObject(pSol2, true);

              pSol2.TransformBy(Matrix3d.Displacement(new Vector3d(0, 10, 0)));
              using( Brep brp = new Brep(pSol2))
              {
                LineSegment3d segment2 = new LineSegment3d(new Point3d( -10, 10, 0), new Point3d( 10, 10, 0));
                TestLineContainment(brp, segment2, 5, false);
              }
              #endregion
            }
            finally
            {
              space.Dispose();
            }
            tran.Commit();
          }

          // The database, now holding the added lines and solids, is saved under the given prefix.
          SaveAs(db, String.Format("BrHit_10126_"));
        }

      }
    }
    #endregion
    #region ElipConeCylinder_10340_Test
    /// <summary>
    /// Dumps the hierarchy but inspects only the face whose one-based position within its shell
    /// equals faceIndx. Because the counter resets per shell, the same position is inspected in
    /// every shell. For an ExternalBoundedSurface it prints type flags and parameter envelopes. It
    /// checks that the .NET type name of the base or native surface equals strTypeName, and asserts
    /// the flag pair matching strTypeName. Surfaces of any other class are skipped silently.
    /// </summary>
    public void BrepDump_10340(Entity ent, int faceIndx, string strTypeName )
    {
      using( Brep brep = new Brep(ent) )
      {
        int iComplex = 0;
        foreach (Complex complex in brep.Complexes)  
        {
          TestCore.WriteLine("  Complex number {0}", ++iComplex);

          int iShell = 0;
          foreach (Shell shell in complex.Shells)  
          {
            TestCore.WriteLine("    Shell number {0}", ++iShell);

            int iFace = 0;

            Complex old = shell.Complex;

            foreach( Face face in shell.Faces )    
            {
              TestCore.WriteLine("      Face number {0}", ++iFace);

              // Faces before and after faceIndx are only counted and printed, not examined.
              if (iFace == faceIndx)
              {
                Teigha.Geometry.Surface surf = face.Surface;
                if (surf is ExternalBoundedSurface)
                {
                  ExternalBoundedSurface externalBoundedSurface = surf as ExternalBoundedSurface;

                  bool extSurfaceValue = externalBoundedSurface.IsExternalSurface;
                  TestCore.WriteLine("        extBSurf.IsExternalSurface {0}", externalBoundedSurface.IsExternalSurface);
                  TestCore.WriteLine("        extBSurf.IsNurbs {0}", externalBoundedSurface.IsNurbs);
                  TestCore.WriteLine("        extBSurf.IsPlane {0}", externalBoundedSurface.IsPlane);
                  TestCore.WriteLine("        extBSurf.IsSphere {0}", externalBoundedSurface.IsSphere);
                  TestCore.WriteLine("        extBSurf.IsTorus {0}", externalBoundedSurface.IsTorus);
                  TestCore.WriteLine("        extBSurf.IsCylinder {0}", externalBoundedSurface.IsCylinder);
                  TestCore.WriteLine("        extBSurf.IsCone {0}", externalBoundedSurface.IsCone);
                  TestCore.WriteLine("        extBSurf.IsEllipCone {0}", externalBoundedSurface.IsEllipCone);
                  TestCore.WriteLine("        extBSurf.IsEllipCylinder {0}", externalBoundedSurface.IsEllipCylinder);

                  // The envelope is read through the Surface base type, and its first two
                  // intervals are printed.
                  Interval[] intervals = (externalBoundedSurface as Teigha.Geometry.Surface).GetEnvelope();
                  TestCore.WriteLine("        intervBound LowerBound {0} UpperBound {1}", intervals[0].LowerBound, intervals[0].UpperBound);
                  TestCore.WriteLine("        intervBound LowerBound {0} UpperBound {1}", intervals[1].LowerBound, intervals[1].UpperBound);

                  // The base surface is compared only when the bounded surface is not external.
                  // The comparison uses the short class name, so "Cylinder" matches a
                  // Teigha.Geometry.Cylinder instance.
                  if (!(externalBoundedSurface.IsExternalSurface))
                  {
                    Teigha.Geometry.Surface baseSurf = externalBoundedSurface.BaseSurface;
                    Assert(strTypeName == baseSurf.GetType().Name);

                    Interval[] intervalsBase = baseSurf.GetEnvelope();
                    TestCore.WriteLine("        intervBaseBound LowerBound {0} UpperBound {1}", intervalsBase[0].LowerBound, intervalsBase[0].UpperBound);
                    TestCore.WriteLine("        intervBaseBound LowerBound {0} UpperBound {1}", intervalsBase[1].LowerBound, intervalsBase[1].UpperBound);
                  }

                  Teigha.Geometry.Surface extBaseSurf = externalBoundedSurface.ExternalBaseSurface;
                  if (extBaseSurf is ExternalSurface)
                  {
                    ExternalSurface extBaseSurf1 = extBaseSurf as ExternalSurface;
                  
                    TestCore.WriteLine("          ExternalSurface.IsNativeSurface {0}", extBaseSurf1.IsNativeSurface);
                    // The external base surface must be native exactly when the bounded surface is
                    // not external. The two flags must disagree.
                    Assert(extBaseSurf1.IsNativeSurface != externalBoundedSurface.IsExternalSurface);

                    TestCore.WriteLine("          ExternalSurface.IsNurbSurface {0}", extBaseSurf1.IsNurbSurface);
                    TestCore.WriteLine("          ExternalSurface.IsPlane {0}", extBaseSurf1.IsPlane);
                    TestCore.WriteLine("          ExternalSurface.IsSphere {0}", extBaseSurf1.IsSphere);
                    TestCore.WriteLine("          ExternalSurface.IsTorus {0}", extBaseSurf1.IsTorus);
                    TestCore.WriteLine("          ExternalSurface.IsCylinder {0}", extBaseSurf1.IsCylinder);
                    TestCore.WriteLine("          ExternalSurface.IsCone {0}", extBaseSurf1.IsCone);

                    Interval[] intervalsExt = (extBaseSurf1 as Teigha.Geometry.Surface).GetEnvelope();
                    TestCore.WriteLine("        intervBound LowerBound {0} UpperBound {1}", intervalsExt[0].LowerBound, intervalsExt[0].UpperBound);
                    TestCore.WriteLine("        intervBound LowerBound {0} UpperBound {1}", intervalsExt[1].LowerBound, intervalsExt[1].UpperBound);

                    // The native surface's class name must also equal strTypeName, the same rule
                    // applied to BaseSurface above.
                    if (extBaseSurf1.IsNativeSurface)
                    {
                      Teigha.Geometry.Surface nativeSurf = extBaseSurf1.nativeSurface;
                      Assert(strTypeName == nativeSurf.GetType().Name);

                      Interval[] intervalsBase = nativeSurf.GetEnvelope();
                      TestCore.WriteLine("        intervBase LowerBound {0} UpperBound {1}", intervalsBase[0].LowerBound, intervalsBase[0].UpperBound);
                      TestCore.WriteLine("        intervBase LowerBound {0} UpperBound {1}", intervalsBase[1].LowerBound, intervalsBase[1].UpperBound);
                    }

                    TestCore.WriteLine("          ExternalSurface.IsEllipCone {0}", extBaseSurf1.IsEllipCone);
                    TestCore.WriteLine("          ExternalSurface.IsEllipCylinder {0}", extBaseSurf1.IsEllipCylinder);

                    // There are two independent chains. The first handles the elliptical kinds;
                    // the second handles Plane, NurbSurface, Cone and Cylinder. Any other
                    // strTypeName gets only the type-name checks above.
                    if ("EllipticalCylinder" == strTypeName)
                    {
                      Assert(externalBoundedSurface.IsEllipCylinder);

                      Assert(extBaseSurf1.IsEllipCylinder);
                    }
                    else if ("EllipticalCone" == strTypeName)
                    {
                      Assert(externalBoundedSurface.IsEllipCone);

                      Assert(extBaseSurf1.IsEllipCone);
                    }

                    if ("Plane" == strTypeName)
                    {
                      Assert(externalBoundedSurface.IsPlane);

                      Assert(extBaseSurf1.IsPlane);
                    }
                    else if ("NurbSurface" == strTypeName)
                    {
                      Assert(externalBoundedSurface.IsNurbs);

                      Assert(extBaseSurf1.IsNurbSurface);
                    }
                    else if ("Cone" == strTypeName)
                    {
                      Assert(externalBoundedSurface.IsCone);

                      Assert(extBaseSurf1.IsCone);
                    }
                    else if ("Cylinder" == strTypeName)
                    {
                      Assert(externalBoundedSurface.IsCylinder);

                      Assert(extBaseSurf1.IsCylinder);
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
    /// Runs only when SpaModeler is available. It reads primitives.dwg and checks the expected
    /// surface types of chosen faces on three solids found by handle. Each call builds its own
    /// Brep, so every face check walks the topology from the start. A handle that is not found
    /// skips that solid's checks.
    /// </summary>
    private void ElipConeCylinder_10340_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        string fileForRead = GetFileForRead("primitives.dwg", "*.dwg");
        using( Database db = CreateDatabase(false, true) )
        {
          db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
          using( Transaction tran = db.TransactionManager.StartTransaction() )
          {
            using( BlockTableRecord space = tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord )
            {
              ObjectId id;
              if (db.TryGetObjectId(new Handle(0x1CB), out id))
              {
                using (Solid3d ent = tran.GetObject(id, OpenMode.ForRead) as Solid3d)
                {
                  // Faces 1 and 2 of this solid are expected to be NurbSurface, and faces 3 and 4
                  // EllipticalCylinder.
                  BrepDump_10340(ent, 1, "NurbSurface");
                  BrepDump_10340(ent, 2, "NurbSurface");
                  BrepDump_10340(ent, 3, "EllipticalCylinder");
                  BrepDump_10340(ent, 4, "EllipticalCylinder");
                }
              }

              if (db.TryGetObjectId(new Handle(0x187),out id))
              {
                using( Solid3d ent = tran.GetObject(id, OpenMode.ForRead) as Solid3d )
                {
                  // This solid's first face is expected to be a Cylinder, and its second and third
                  // faces Plane.
                  BrepDump_10340(ent, 1, "Cylinder");
                  BrepDump_10340(ent, 2, "Plane");
                  BrepDump_10340(ent, 3, "Plane");
                }
              }

              if (db.TryGetObjectId(new Handle(0x183),out id))
              {
                using( Solid3d ent = tran.GetObject(id, OpenMode.ForRead) as Solid3d )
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
    #endregion
    #region ExternalBoundedSurface_isOn_10733
    /// <summary>
    /// Checks IsOn on the first face of every shell, if that face's surface is an
    /// ExternalBoundedSurface. The overload with an out parameter and the one without must agree,
    /// and both must equal bTestResult. The parameter returned through the out argument is printed
    /// with the result.
    /// </summary>
    public void ExternalBoundedSurface_isOn(Entity ent, Point3d ptTest, bool bTestResult)
    {
      using( Brep brep = new Brep(ent) )
      {
        using( var complexes = brep.Complexes.GetEnumerator() )
        while(complexes.MoveNext())  
        {
          using( var shells = complexes.Current.Shells.GetEnumerator() )
          while(shells.MoveNext())    
          {
            Shell shell = shells.Current;

            int iFace = 0;
            Complex old = shell.Complex;
            using( var faces = shell.Faces.GetEnumerator() )
            while(faces.MoveNext())    
            {
              Face face = faces.Current;
              iFace++;
              // Only the first face in each shell is tested. Later faces just advance the counter.
              if (1 == iFace)
              {
                using(Teigha.Geometry.Surface surface = face.Surface)
                {
                  if (surface is ExternalBoundedSurface)
                  {
                    ExternalBoundedSurface pSurf = surface as ExternalBoundedSurface;

                    Point2d ptIsOn;
                    bool bRes = pSurf.IsOn(ptTest, out ptIsOn);
                    Assert(pSurf.IsOn(ptTest) == bRes);
                    Assert(bTestResult == bRes);
                    TestCore.WriteLine("IsOn({0}) = {1},  {2}", ptTest, bRes, ptIsOn);
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs only when SpaModeler is available, and probes points around known on-surface points of
    /// several entities in sat_obj.dwg. Each group shifts one coordinate by ±1e-11 and ±1e-9. The
    /// 1e-11 shifts must stay on the surface and the 1e-9 shifts must fall off, which places the
    /// tolerance IsOn uses between those two offsets at these coordinates.
    /// </summary>
    private void ExternalBoundedSurface_isOn_10733_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        string fileForRead = GetFileForRead("sat_obj.dwg", "*.dwg");
        using( Database db = CreateDatabase(false, true) )
        {
          db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
          using( Transaction tran = db.TransactionManager.StartTransaction() )
          {
            using( BlockTableRecord space = tran.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord )
            {
              ObjectId id;
              if (db.TryGetObjectId(new Handle(0x27E), out id))
              {
                using (Solid3d ent = tran.GetObject(id, OpenMode.ForRead) as Solid3d)
                {
                  // At x = 1300 the point is on the face, and a whole unit either way is off. A
                  // shift of ±1e-11 is still on, while ±1e-9 is off. Near 1300 a double resolves
                  // steps of about 2.3e-13, so 1300 + 1e-11 is a distinct value.
                  ExternalBoundedSurface_isOn(ent, new Point3d(1300, 2200, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1301, 2200, 0), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1299, 2200, 0), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1300 + 1e-11, 2200, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1300 + 1e-9, 2200, 0), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1300 - 1e-11, 2200, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1300 - 1e-9, 2200, 0), false);
                }
              }

              if (db.TryGetObjectId(new Handle(0x2BF), out id))
              {
                using (Solid3d ent = tran.GetObject(id, OpenMode.ForRead) as Solid3d)
                {
                  // Both x = 1850 and x = 1950 are on the first face. The same ±1e-11 on, ±1e-9
                  // off rule is then applied at each of these two x values.
                  ExternalBoundedSurface_isOn(ent, new Point3d(1850, 2500, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1950, 2500, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1950 + 1e-11, 2500, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1950 + 1e-9, 2500, 0), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1950 - 1e-11, 2500, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1950 - 1e-9, 2500, 0), false);

                  ExternalBoundedSurface_isOn(ent, new Point3d(1850 + 1e-11, 2500, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1850 + 1e-9, 2500, 0), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1850 - 1e-11, 2500, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1850 - 1e-9, 2500, 0), false);
                }
              }

              if (db.TryGetObjectId(new Handle(0x326), out id))
              {
                using (Solid3d ent = tran.GetObject(id, OpenMode.ForRead) as Solid3d)
                {
                  // The x values differ from the first in the ninth to eleventh decimal place.
                  // 1696.7536134853 is +1e-9 (off), 1696.75361348431 is +1e-11 (on),
                  // 1696.7536134833 is -1e-9 (off), and 1696.7536134842899 is about -1e-11 (on).
                  ExternalBoundedSurface_isOn(ent, new Point3d(1696.7536134843, 2099.30890698, 46.749128772), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1696.7536134853, 2099.30890698, 46.749128772), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1696.75361348431, 2099.30890698, 46.749128772), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1696.7536134833000, 2099.30890698, 46.749128772), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1696.7536134842899, 2099.30890698, 46.749128772), true);

                }
              }

              if (db.TryGetObjectId(new Handle(0x31C), out id))
              {
                // A NurbSurface entity is accepted too, since the helper takes any Entity and
                // builds a Brep over it.
                using (Teigha.DatabaseServices.NurbSurface ent = tran.GetObject(id, OpenMode.ForRead) as Teigha.DatabaseServices.NurbSurface)
                {
                  // The same offset pattern in x: ...750120 is +1e-9 (off), ...7500210 is +1e-11
                  // (on), ...749920 is -1e-9 (off), and ...7500190 is -1e-11 (on).
                  ExternalBoundedSurface_isOn(ent, new Point3d(1461.83301750020, 2485.8151185735, 64.827584432), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1461.83301750120, 2485.8151185735, 64.827584432), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1461.833017500210, 2485.8151185735, 64.827584432), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1461.83301749920, 2485.8151185735, 64.827584432), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1461.833017500190, 2485.8151185735, 64.827584432), true);
                }
              }

              
              if (db.TryGetObjectId(new Handle(0x240), out id))
              {
                using (Teigha.DatabaseServices.Surface ent = tran.GetObject(id, OpenMode.ForRead) as Teigha.DatabaseServices.Surface)
                {
                  // Here the offsets are in Z around a point at z = 0. ±1e-11 must be on and ±1e-9
                  // off.
                  ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, 0), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, 1e-9), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, 1e-11), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, -1e-9), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(2051.8221754601, 2073.7889065197, -1e-11), true);
                }
              }

              if (db.TryGetObjectId(new Handle(0x3BF), out id))
              {
                using (Solid3d ent = tran.GetObject(id, OpenMode.ForRead) as Solid3d)
                {
                  // Same pattern in x for this solid: a change of 1e-9 in the last written
                  // decimals is off, and a change of 1e-11 is on.
                  ExternalBoundedSurface_isOn(ent, new Point3d(1487.8593052256, 1752.24288026620, 46.749128772), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1487.8593052266, 1752.24288026620, 46.749128772), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1487.85930522561, 1752.24288026620, 46.749128772), true);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1487.8593052246001, 1752.24288026620, 46.749128772), false);
                  ExternalBoundedSurface_isOn(ent, new Point3d(1487.85930522559, 1752.24288026620, 46.749128772), true);
                }
              }

              if (db.TryGetObjectId(new Handle(0x3C7), out id))
              {
                using (Teigha.DatabaseServices.Surface ent = tran.GetObject(id, OpenMode.ForRead) as Teigha.DatabaseServices.Surface)
                {
                  // A Surface entity with the same x-offset pattern: ±1e-9 off, ±1e-11 on.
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
    #endregion

    #region Brep.HasTransformation(out Matrix3d transformation) Test
    /// <summary>
    /// Prints both vertex points of every edge, reached through brep.Faces and each face's loops.
    /// When the Brep reports a transformation, the points are printed after applying it; otherwise
    /// the stored points are printed. The edge counter restarts for each loop.
    /// </summary>
    private void Brep_HasTransformation( Entity ent )
    {
      using (Brep pBrepEnt = new Brep(ent))
      {
        Teigha.Geometry.Matrix3d matrrix;
        matrrix = new Teigha.Geometry.Matrix3d();

        bool fRes = false;
        // HasTransformation fills matrrix through its out argument. Its result decides below
        // whether the vertex points are transformed before printing.
        fRes = pBrepEnt.HasTransformation(out matrrix);
        foreach( Face face in pBrepEnt.Faces )
        {
          foreach( BoundaryLoop loop in face.Loops )
          {
            int edgenum = 0;
            foreach( Edge edge in loop.Edges )
            {
              TestCore.WriteLine("Edge{0}", edgenum++);
              if (fRes)
              {
                // Point3d.TransformBy returns a new point, so the vertex itself is not changed by
                // the printing.
                TestCore.WriteLine("Vertex1{0}", edge.Vertex1.Point.TransformBy(matrrix));
                TestCore.WriteLine("Vertex2{0}", edge.Vertex2.Point.TransformBy(matrrix));
              }
              else
              {
                TestCore.WriteLine("Vertex1{0}", edge.Vertex1.Point);
                TestCore.WriteLine("Vertex2{0}", edge.Vertex2.Point);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads the sample drawing and runs the transformation dump on every entity in its current
    /// space. Each entity is opened for write and disposed after its dump. A
    /// Teigha.BoundaryRepresentation.Exception is logged with its inner message first, and the loop
    /// continues.
    /// </summary>
    private void Brep_HasTransformation_11634_Test()
    {
      using (Database dbModel = CreateDatabase(true, true))
      {
        string fileForRead = GetFileForRead("S2000HD_3PH_10x20.dwg", "*.dwg");

        using (Database db = CreateDatabase(false, true))
        {
          db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

          using (Transaction tran = db.TransactionManager.StartTransaction())
          {
            using (BlockTableRecord space = tran.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord)
            {
              foreach (ObjectId id in space)
              {
                using (Entity ent = tran.GetObject(id, OpenMode.ForWrite) as Entity)
                {
                  try
                  {
                    Brep_HasTransformation(ent);
                  }
                  catch (Teigha.BoundaryRepresentation.Exception exc)
                  {
                    if (exc.InnerException != null)
                      TestCore.WriteToLog(exc.InnerException.Message);
                    TestCore.WriteToLog(exc.Message);
                  }
                }
              }
            }
          }
        }
      }
    }
    #endregion

    #region CheckEntity_Test
    /// <summary>
    /// Runs CheckEntity on the solid with the given handle, in its own transaction, and asserts the
    /// result equals bAssert. If the handle is not found, nothing is checked and the transaction is
    /// committed empty. The direct cast requires the object at that handle to be a Solid3d.
    /// </summary>
    private void CheckEntity(Database database, Handle hdl, bool bAssert)
    {
      using( Transaction tran = database.TransactionManager.StartTransaction() )
      {
        ObjectId id;
        if (database.TryGetObjectId(hdl, out id))
        {
          using( Solid3d ent = (Solid3d)tran.GetObject(id, OpenMode.ForWrite) )
          {
            using( Brep pBrepEnt = new Brep(ent) )
            {
              bool fOk = pBrepEnt.CheckEntity();
              TestCore.WriteLine("CheckEntity - {0}", fOk);
              Assert(bAssert == fOk);
            }
          }
        }
        tran.Commit();
      }
    }

    /// <summary>
    /// The drawing is read regardless, but the four checks run only when SpaModeler is available.
    /// The first handle must fail CheckEntity and the other three must pass.
    /// </summary>
    private void CheckEntity_Test()
    {
      using(Database dbModel = CreateDatabase(false, false))
      {
        string fileForRead = GetFileForRead("regionsTest_one_24OC.dwg", "*.dwg");
        dbModel.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

        if (TestAux.CheckSpaModeler())
        {
          CheckEntity(dbModel, new Handle(0x252), false);
          CheckEntity(dbModel, new Handle(0x253), true);
          CheckEntity(dbModel, new Handle(0x254), true);
          CheckEntity(dbModel, new Handle(0x2BF), true);
        }
      }
    }
    #endregion

    #region GetSubentity_Test
    /// <summary>
    /// Finds the face, edge or vertex whose SubentityPath.SubentId equals subentityId. It prints
    /// that subentity's surface, curve or point and highlights it on the solid. Only the first
    /// match is used. No output appears when nothing matches, or when the type is not Face, Edge or
    /// Vertex.
    /// </summary>
    private void GetSubentity_11990(Brep brep, SubentityId subentityId, Solid3d solid)
    {
      switch (subentityId.Type)
      {
        case SubentityType.Face:
          foreach (Face face in brep.Faces)
          {
            // SubentityId values are compared with ==, so a match needs both type and index to
            // agree.
            if (subentityId == face.SubentityPath.SubentId)
            {
              TestCore.WriteLine("Surface: {0}", face.Surface);
              solid.Highlight(face.SubentityPath, true);

              // This break leaves the foreach after the first match. The break after the loop ends
              // the switch case.
              break;
            }
          }
          break;
        case SubentityType.Edge:
          foreach (Edge edge in brep.Edges)
          {
            if( subentityId == edge.SubentityPath.SubentId )
            {
              TestCore.WriteLine("Curve: {0}", edge.Curve);
              solid.Highlight(edge.SubentityPath, true);

              break;
            }
          }
          break;
        case SubentityType.Vertex:
          foreach (Vertex vertex in brep.Vertices)
          {
            if (subentityId == vertex.SubentityPath.SubentId)
            {
              TestCore.WriteLine("Point: {0}", vertex.Point);
              solid.Highlight(vertex.SubentityPath, true);

              break;
            }
          }
          break;
      }
    }

    /// <summary>
    /// Runs only when SpaModeler is available. It opens the solid at the given handle from
    /// box_test.dwg and builds its Brep from a Null-typed path naming the whole solid, rather than
    /// from the entity. It then looks up index 3 among faces, edges and vertices.
    /// </summary>
    private void GetSubentity_11990_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        using (Database dbModel = CreateDatabase(false, false))
        {
          string fileForRead = GetFileForRead("box_test.dwg");
          dbModel.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

          using( Transaction tran = dbModel.TransactionManager.StartTransaction() )
          {
            ObjectId[] arrId = new ObjectId[1];
            ObjectId id;
            if (dbModel.TryGetObjectId(new Handle(0x23D), out id))
            {
              using (Solid3d solid = tran.GetObject(id, OpenMode.ForRead) as Solid3d)
              {
                arrId[0] = id;
                using (Brep brep = new Brep(new FullSubentityPath(arrId, new SubentityId(SubentityType.Null, IntPtr.Zero))))
                {
                  GetSubentity_11990(brep, new SubentityId(SubentityType.Face, (System.IntPtr)3), solid);
                  GetSubentity_11990(brep, new SubentityId(SubentityType.Edge, (System.IntPtr)3), solid);
                  GetSubentity_11990(brep, new SubentityId(SubentityType.Vertex, (System.IntPtr)3), solid);
                }
              }
            }
          }
        }
      }
    }
    #endregion

    #region Coedge_methods_12439_Test
    /// <summary>
    /// Walks every face's loops with an explicit LoopEdgeEnumerator and reads coedge data from the
    /// enumerator's current position: the edge's orientation within the loop, its oriented curve,
    /// and the parameter-space curve both as NURBS and as is. Only the orientation and vertex
    /// points are printed. The other values are read so that a failing getter lands in this face's
    /// catch, which prints a message and moves on.
    /// </summary>
    public static void BrepDump_12439(Entity ent)
    {
      using (Brep brep = new Brep(ent))
      {
        foreach (Complex complex in brep.Complexes)
        {
          foreach (Shell shell in complex.Shells)
          {
            int iFace = 0;
            foreach (Face face in shell.Faces)
            {
              TestCore.WriteLine("      Face number {0}", ++iFace);

              try
              {
                foreach (BoundaryLoop loop in face.Loops)
                {
                  int iEdge = 0;

                  LoopEdgeEnumerator edgesEnum = loop.Edges.GetEnumerator();
                  while (edgesEnum.MoveNext())
                  {
                    Edge edge = edgesEnum.Current;
                    bool fIsEdgeOrientToLoop = edgesEnum.IsEdgeOrientToLoop;

                    TestCore.WriteLine("          Edge number {0}: \n" +
                                       "          Vertex 1: {1},  Vertex 2: {2}\n" +
                                       "   IsEdgeOrientToLoop: {3}",
                                       ++iEdge,
                                       edge.Vertex1.Point, edge.Vertex2.Point,
                                       fIsEdgeOrientToLoop);

                    var orientedCurve = edgesEnum.OrientedCurve;
                    var curv1 = edgesEnum.ParamCurveAsNurb;
                    var curv2 = edgesEnum.ParamCurve;
                  }
                }
              }
              catch
              {
                TestCore.WriteLine("\n" +
                                   "   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads Solids.dwg and runs the coedge dump on every entity in its current space. A
    /// Teigha.BoundaryRepresentation.Exception from one entity is logged, with the inner message
    /// first, and the others still run.
    /// </summary>
    private void Coedge_methods_12439_Test()
    {
      string fileForRead = GetFileForRead("Solids.dwg", "*.dwg");
      using (Database dbModel = CreateDatabase(false, true))
      {
        dbModel.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
        using (Transaction tran = dbModel.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord space = tran.GetObject(dbModel.CurrentSpaceId, OpenMode.ForRead, false) as BlockTableRecord)
          {
            foreach (ObjectId id in space)
            {
              using (Entity ent = (Entity)tran.GetObject(id, OpenMode.ForWrite))
              {
                try
                {
                  BrepDump_12439(ent);
                }
                catch (Teigha.BoundaryRepresentation.Exception exc)
                {
                  if (exc.InnerException != null)
                    TestCore.WriteToLog(exc.InnerException.Message);
                  TestCore.WriteToLog(exc.Message);
                }
              }
            }
          }
        }
      }
    }
    #endregion

    #region SurfaceCurve2dTo3d_12562_Test
    /// <summary>
    /// For each face, prints the type of the first edge curve of the first loop. External curves
    /// are unwrapped through NativeCurve, so the printed type is that of the underlying curve. The
    /// two breaks limit each face to one edge of one loop.
    /// </summary>
    private void SurfaceCurve2dTo3d(Entity ent)
    {
      using( Brep brep = new Brep(ent) )
      {
        using( var complexes = brep.Complexes.GetEnumerator() )
        while(complexes.MoveNext())  
        {
          using(var shells = complexes.Current.Shells.GetEnumerator())
          while(shells.MoveNext())    
          {
            using(var faces = shells.Current.Faces.GetEnumerator())
            while(faces.MoveNext())    
            {
              Face face = faces.Current;

              _ = face.Loops.GetEnumerator().Current;

              using (var faceLoops = face.Loops.GetEnumerator())
              while(faceLoops.MoveNext())
              {
                using( var edges = faceLoops.Current.Edges.GetEnumerator())
                {
                  while (edges.MoveNext())
                  {
                    // The curve from each edge is a new wrapper, disposed after its type is
                    // printed.
                    Teigha.Geometry.Curve3d curv3d = edges.Current.Curve;
                    if (curv3d is ExternalCurve3d)
                    {
                      ExternalCurve3d extCrv = curv3d as ExternalCurve3d;
                      // The native curve is released by the using block before its external
                      // wrapper is disposed.
                      using (Teigha.Geometry.Curve3d curvNat = (extCrv as ExternalCurve3d).NativeCurve)
                      {
                        TestCore.WriteLine("Curve type = " + curvNat.GetType()?.ToString());
                      }
                      extCrv.Dispose();
                    }
                    else
                    {
                      TestCore.WriteLine("Curve type = " + curv3d.GetType()?.ToString());
                    }
                    curv3d.Dispose();
                    break;
                  }
                  // This break leaves the loop walk once the edges enumerator's using block has
                  // run, so the first loop is the only one visited.
                  break;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Prints the edge curve types of one entity twice, with a labelled header for each pass. The
    /// first pass runs while the "ModelerGeometry" module is loaded. The module is then unloaded
    /// through DynamicLinker and, if SpaModeler is available, the file is read again into a fresh
    /// database and the same entity is dumped. The unload must come after the first pass, and the
    /// second read must come after the unload.
    /// </summary>
    private void SurfaceCurve2dTo3d_12562_Test(string fileForRead)
    {
      string fileNameRead = GetFileForRead("50101321.dwg", "*.dwg");
      using( Database dbModel = CreateDatabase(false, true) )
      {
        // This overload takes FileOpenMode.OpenTryForReadShare rather than a FileShare value.
        dbModel.ReadDwgFile(fileNameRead, FileOpenMode.OpenTryForReadShare, false, "");

        TestCore.WriteLine("   ModelerGeometry");

        using( Transaction tran = dbModel.TransactionManager.StartTransaction() )
        {
          ObjectId id;
          if(dbModel.TryGetObjectId(new Handle(0x1C1), out id))
          {
            DBObject obj = tran.GetObject(id, OpenMode.ForRead);

            if( obj is Entity )
            {
              SurfaceCurve2dTo3d(obj as Entity);
            }
          }
          // Abort leaves the read database unchanged. Neither pass saves anything.
          tran.Abort();
        }
      }

      Teigha.Runtime.SystemObjects.DynamicLinker.UnloadModule("ModelerGeometry", false);

      if (TestAux.CheckSpaModeler())
      {
        using (Database dbModel = CreateDatabase(false, true))
        {
          dbModel.ReadDwgFile(fileNameRead, FileOpenMode.OpenTryForReadShare, false, "");
          TestCore.WriteLine("   SpaModeler");

          using (Transaction tran = dbModel.TransactionManager.StartTransaction())
          {
            ObjectId id;
            if (dbModel.TryGetObjectId(new Handle(0x1C1), out id))
            {
              DBObject obj = tran.GetObject(id, OpenMode.ForRead);

              if (obj is Entity)
              {
                SurfaceCurve2dTo3d(obj as Entity);
              }
            }
            tran.Abort();
          }
        }
      }
    }
    #endregion

    #region GetLineContainment_12551_Test
    /// <summary>
    /// Runs only when SpaModeler is available. It intersects the segment from (0,0,0) to (3,1,0)
    /// with the solid at decimal handle 573: first with the whole Brep, then with each face, edge
    /// and vertex on its own, passing 5 as the hit count each time. Hits are only printed, not
    /// asserted, apart from the whole-Brep result being non-null.
    /// </summary>
    private void GetLineContainment_12551_Test(string fileForRead)
    {
      string fileNameRead = GetFileForRead("testBox.dwg", "*.dwg");

      if (TestAux.CheckSpaModeler())
      {
        using (Database dbModel = CreateDatabase(false, false))
        {
          dbModel.ReadDwgFile(fileNameRead, FileOpenMode.OpenTryForReadShare, false, "");
          using (Transaction tran = dbModel.TransactionManager.StartTransaction())
          {
            ObjectId id;
            if (dbModel.TryGetObjectId(new Handle(573), out id))
            {
              DBObject obj = tran.GetObject(id, OpenMode.ForRead);
              if (obj is Solid3d)
              {
                using (Brep brep = new Brep(obj as Solid3d))
                {
                  Teigha.Geometry.LinearEntity3d entAx = new Teigha.Geometry.LineSegment3d(new Teigha.Geometry.Point3d(0, 0, 0), new Teigha.Geometry.Point3d(3, 1, 0));

                  Hit[] arrHits = brep.GetLineContainment(entAx, 5);

                  Assert(arrHits != null);
                  TestCore.WriteLine("Number of hits - {0}", arrHits.Length);
                  for (int index = 0; index < arrHits.Length; index++)
                  {
                    Hit pHit = arrHits[index];
                    TestCore.WriteLine("Hit[{0}] = {1}", index, pHit.Point);
                  }

                  
                  // The counter advances whether or not a subentity returned hits, so each printed
                  // number is the subentity's zero-based position in the enumeration. If only the
                  // third face is hit, the log shows "Face - 2".
                  int iFaces = 0;
                  foreach(Face face in brep.Faces)
                  {
                    Hit[] arrFaces = face.GetLineContainment(entAx, 5);

                    if (arrFaces != null)
                    {
                      TestCore.WriteLine(" Face - {0}", iFaces++);
                      for (int index = 0; index < arrFaces.Length; index++)
                      {
                        Hit pHit = arrFaces[index];
                        TestCore.WriteLine("  Hit[{0}] = {1}", index, pHit.Point);
                      }
                    }
                    else
                      iFaces++;
                  }

                  iFaces = 0;
                  foreach (Edge face in brep.Edges)
                  {
                    Hit[] arrCurves = face.GetLineContainment(entAx, 5);

                    if (arrCurves != null)
                    {
                      TestCore.WriteLine(" Edge - {0}", iFaces++);
                      for (int index = 0; index < arrCurves.Length; index++)
                      {
                        Hit pHit = arrCurves[index];
                        TestCore.WriteLine("  Hit[{0}] = {1}", index, pHit.Point);
                      }
                    }
                    else
                      iFaces++;
                  }

                  iFaces = 0;
                  foreach (Vertex face in brep.Vertices)
                  {
                    Hit[] arrPoints = face.GetLineContainment(entAx, 5);

                    if (arrPoints != null)
                    {
                      TestCore.WriteLine(" Vertex - {0}", iFaces++);
                      for (int index = 0; index < arrPoints.Length; index++)
                      {
                        Hit pHit = arrPoints[index];
                        TestCore.WriteLine("  Hit[{0}] = {1}", index, pHit.Point);
                      }
                    }
                    else
                      iFaces++;
                  }
                }
              }
            }
            tran.Abort();
          }
        }
      }
    }
    #endregion

    #region RayTest_Surface_12167_Test
    /// <summary>
    /// Casts a ray from ptStart along the vector toward ptEnd. Every reported subentity must have
    /// type subType and index iIndex, and its height must be within dTol of dHeight. When nothing
    /// is hit, a message is printed and the method returns before any assertion.
    /// </summary>
    private void RayTest_Surface(Teigha.DatabaseServices.Surface pSurf, Point3d ptStart, Point3d ptEnd, SubentityType subType, int iIndex, double dHeight)
    {
      TestCore.WriteLine("RayTest_Surface");

      DoubleCollection colHeight;
      SubentityId[] arrSubentIds;

      Vector3d vec = ptStart.GetVectorTo(ptEnd);
      // The tolerance is ten times the global equal-point tolerance. With EqualPoint at 1e-10,
      // dTol would be 1e-9.
      double dTol = 10*Tolerance.Global.EqualPoint;

      pSurf.RayTest(ptStart, vec, dTol, out arrSubentIds, out colHeight);

      if(arrSubentIds.Length == 0)
      {
        TestCore.WriteLine("  No intersections found.");
        return;
      }

      for(int iSubent = 0; iSubent < arrSubentIds.Length; iSubent++)
      {
        SubentityId subId = arrSubentIds[iSubent];
        TestCore.WriteLine("  SubentityId[{0}] - {1}, {2}", iSubent, subId.Type, subId.IndexPtr);
        TestCore.WriteLine("  Height[{0}] - {1}", iSubent, colHeight[iSubent]);

        Assert(subType == subId.Type);
        Assert((IntPtr)iIndex == subId.IndexPtr);

        // Both bounds are strict: a height exactly dTol away from dHeight fails.
        Assert((dHeight - dTol < colHeight[iSubent]) && (colHeight[iSubent] < dHeight + dTol));
      }
    }

    /// <summary>
    /// Runs only when SpaModeler is available. It casts four rays across the surface at the given
    /// handle. At z = 440 each ray must report face 1, and at z = 0 edge 3. Casting from the other
    /// end swaps start and end, and the expected height changes from about 417.52 to about 528.14.
    /// </summary>
    private void RayTest_Surface_12167_Test(string fileForRead)
    {
      string fileNameRead = GetFileForRead("Surfaces.dwg", "*.dwg");

      if (TestAux.CheckSpaModeler())
      {
        using (Database dbModel = CreateDatabase(false, false))
        {
          dbModel.ReadDwgFile(fileNameRead, FileOpenMode.OpenTryForReadShare, false, "");

          using (Transaction tran = dbModel.TransactionManager.StartTransaction())
          {
            ObjectId id;
            if (dbModel.TryGetObjectId(new Handle(586), out id))
            {
              DBObject obj = tran.GetObject(id, OpenMode.ForRead);
              if (obj is Teigha.DatabaseServices.Surface)
              {
                Teigha.DatabaseServices.Surface pSurf = (Teigha.DatabaseServices.Surface)obj;
                RayTest_Surface(pSurf, new Point3d(1748, 1536, 440), new Point3d(3359, 2173, 440), SubentityType.Face, 1, 417.5193434);
                RayTest_Surface(pSurf, new Point3d(1748, 1536, 0), new Point3d(3359, 2173, 0), SubentityType.Edge, 3, 417.5193434);

                RayTest_Surface(pSurf, new Point3d(3359, 2173, 440), new Point3d(1748, 1536, 440), SubentityType.Face, 1, 528.1398404);
                RayTest_Surface(pSurf, new Point3d(3359, 2173, 0), new Point3d(1748, 1536, 0), SubentityType.Edge, 3, 528.1398404);
              }
            }
            tran.Abort();
          }
        }
      }
    }
    #endregion

    #region BrepExSurfInterface_Test
    #region BrBrepTest_isEqualTo
    /// <summary>
    /// Requires every face of the solid to be an ExternalBoundedSurface. Then four probe points
    /// must not be on it under the given tolerance. Each point lies 0.000001 beyond x = ±3 or y =
    /// ±2, which are half of the 6 and 4 passed to CreateBox by the driver, at height z = 1. The
    /// same four points are tried against every face.
    /// </summary>
    private void BrBrepTest_isEqualTo(Solid3d sol, Tolerance tol)
    {
      using (Brep brp = new Brep(sol))
      {
        foreach(var complexes in brp.Complexes)
        {
          foreach(var shells in complexes.Shells)
          {
            foreach( var faces in shells.Faces )
            {
              using(Teigha.Geometry.Surface surf = faces.Surface)
              {
                Assert(surf is Teigha.Geometry.ExternalBoundedSurface);
                Teigha.Geometry.ExternalBoundedSurface extSurf = surf as Teigha.Geometry.ExternalBoundedSurface;

                bool bRes = false;
                bRes = extSurf.IsOn(new Point3d(0, 2 + 0.000001, 1), tol);
                Assert(!bRes);
                bRes = extSurf.IsOn(new Point3d(-3 - 0.000001, 0, 1), tol);
                Assert(!bRes);
                bRes = extSurf.IsOn(new Point3d(0, -2 - 0.000001, 1), tol);
                Assert(!bRes);
                bRes = extSurf.IsOn(new Point3d(3 + 0.000001, 0, 1), tol);
                Assert(!bRes);
              }
            }
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Runs only when SpaModeler is available. It applies the off-surface probes to an in-memory
    /// 6-by-4-by-2 box and to the solid at decimal handle 120 in testBox.dwg. Each is tested with
    /// tolerances of 1e-6, 1e-7 and 1e-8. With 1e-6 the probes sit exactly one tolerance away, and
    /// must still count as off.
    /// </summary>
    private void ExternalBoundedSurface_isOn_12886_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        string fileForRead = GetFileForRead("testBox.dwg", "*.dwg");
        using( Database dbModel = CreateDatabase(false, true) )
        {
          dbModel.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
          using( Transaction tran = dbModel.TransactionManager.StartTransaction() )
          {
            using( BlockTableRecord space = tran.GetObject(dbModel.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord )
            {
              ObjectId id;
              using( Solid3d sol = new Solid3d() )
              {
                sol.CreateBox(6, 4, 2);

                Tolerance tol = new Tolerance(1e-6, 1e-6);
                BrBrepTest_isEqualTo(sol, tol);

                tol = new Tolerance(1e-7, 1e-7);
                BrBrepTest_isEqualTo(sol, tol);

                tol = new Tolerance(1e-8, 1e-8);
                BrBrepTest_isEqualTo(sol, tol);
              }

              if (dbModel.TryGetObjectId(new Handle(120), out id))
              {
                using (Solid3d sol = tran.GetObject(id, OpenMode.ForRead) as Solid3d)
                {
                  Tolerance tol = new Tolerance(1e-6, 1e-6);
                  BrBrepTest_isEqualTo(sol, tol);

                  tol = new Tolerance(1e-7, 1e-7);
                  BrBrepTest_isEqualTo(sol, tol);

                  tol = new Tolerance(1e-8, 1e-8);
                  BrBrepTest_isEqualTo(sol, tol);
                }
              }
            }
          }
        }
      }
    }
    #endregion
    #region BCADproblem_13598_Test
    /// <summary>
    /// Creates a box and a sphere that are neither added to a database nor disposed. Both wrappers
    /// are left for the garbage collector.
    /// </summary>
    private void testSolids()
    {
      new Solid3d().CreateBox(6, 4, 2);

      new Solid3d().CreateSphere(4);
    }

    /// <summary>
    /// Runs only when SpaModeler is available. Two rounds each create unreferenced solids, force a
    /// collection and wait for finalizers, so those wrappers are finalized before any Brep work
    /// begins. A box in a new database is then enumerated through faces, edges and vertices, and
    /// their geometry is printed.
    /// </summary>
    private void BCADproblem_13598_Test()
    {
      if( TestAux.CheckSpaModeler() )
      {
        testSolids();
        testSolids();
        // WaitForPendingFinalizers blocks until the finalizers queued by the preceding Collect
        // have run.
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();

        testSolids();
        testSolids();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();

        using( Database dbModel = CreateDatabase(true, true) )
        {
          using( Transaction tran = dbModel.TransactionManager.StartTransaction() )
          {
            using( BlockTableRecord space = tran.GetObject(dbModel.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord )
            {
              using( Solid3d pSol = new Solid3d() )
              {
                pSol.CreateBox(6, 4, 2);
                using( Brep pBrep = new Brep(pSol) )
                {
                  foreach( Face surf in pBrep.Faces )
                  {
                    // surf here is a Face. Its Surface property supplies the text printed for each
                    // face of the box.
                    TestCore.WriteLine("Surface: " + surf.Surface.ToString());
                  }

                  using( var edges = pBrep.Edges.GetEnumerator() )
                  while(edges.MoveNext())  
                  {
                    Edge edge = edges.Current;
                    TestCore.WriteLine("Curve: " + edge.Curve.ToString());
                  }

                  using( var verts = pBrep.Vertices.GetEnumerator() )
                  while(verts.MoveNext())    
                  {
                    Teigha.BoundaryRepresentation.Vertex verte = verts.Current;
                    TestCore.WriteLine("Point: " + verte.Point.ToString());
                  }
                }
              }
            }

            tran.Commit();
          }
        }
      }
    }
    #endregion

    #region ValidationLevelTest_15094_test
    /// <summary>
    /// Sets vLev on a new Brep and prints it next to CheckEntity, then walks the hierarchy printing
    /// validation levels. The shell, face and loop rows print the enclosing complex's
    /// ValidationLevel; only the edge rows print the edge's own value. Loop walking is guarded per
    /// face, so a face without bounded loops prints a message and the walk continues.
    /// </summary>
    public static void BrepValidationLevelDump(Entity ent, ValidationLevel vLev)
    {
      using( Brep brep = new Brep(ent) )
      {
        brep.ValidationLevel = vLev;
        TestCore.WriteLine("Brep ValidationLevel {0} CheckEntity {1}", brep.ValidationLevel, brep.CheckEntity());

        int iComplex = 0;
        foreach (Complex complex in brep.Complexes)  
        {
          TestCore.WriteLine("  Complex number {0} ValidationLevel {1}", ++iComplex, complex.ValidationLevel);

          int iShell = 0;
          foreach (Shell shell in complex.Shells)  
          {
            TestCore.WriteLine("    Shell number {0} ValidationLevel {1}", ++iShell, complex.ValidationLevel);

            int iFace = 0;

            Complex old = shell.Complex;

            foreach( Face face in shell.Faces )    
            {
              TestCore.WriteLine("      Face number {0} ValidationLevel {1}", ++iFace, complex.ValidationLevel);

              using(Teigha.Geometry.Surface surf = face.Surface)
              {
                try
                {
                  int iLoop = 0;
                  foreach( BoundaryLoop loop in face.Loops )
                  {
                    TestCore.WriteLine("        Loop number {0} ValidationLevel {1}", ++iLoop, complex.ValidationLevel);

                    LoopEdgeEnumerator edgesEnum = loop.Edges.GetEnumerator();
                    while( edgesEnum.MoveNext() )
                    {
                      Edge edge = edgesEnum.Current;
                      TestCore.WriteLine("        Edge ValidationLevel {0}", edge.ValidationLevel);
                    }
                  }
                }
                catch
                {
                  TestCore.WriteLine("\n" +
                                     "   Problem getting loops/edges: object is probably unbounded e.g. a sphere or a torus).");
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Dumps a wedge with QuickBrep, None and QuickBrep in turn. It then checks that a level set on
    /// a Brep before its using block shows in its complexes, and that a level set on a complex
    /// enumerator applies to what it yields. The same three-level dump is then run on every entity
    /// of cone.dwg. The first database is saved under the "BrepTest_" prefix.
    /// </summary>
    private void ValidationLevelTest_15094_test()
    {
      using (Database db = CreateDatabase(true, true))
      {
        string fileForRead;
        using (Transaction tran = db.TransactionManager.StartTransaction())
        {
          BlockTableRecord space = db.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
          try
          {
            using (Solid3d sol = new Solid3d())
            {
              sol.CreateWedge(5, 6, 7);
              BrepValidationLevelDump(sol, ValidationLevel.QuickBrep);
              BrepValidationLevelDump(sol, ValidationLevel.None);
              BrepValidationLevelDump(sol, ValidationLevel.QuickBrep);
            
              // The Brep gets the level None before it enters the using block, which disposes it
              // at the end.
              Brep brp = new Brep(sol);
              brp.ValidationLevel = ValidationLevel.None;
              using (brp)
              {
                TestCore.WriteLine("  Brep ValidationLevel {0} CheckEntity {1}", brp.ValidationLevel, brp.CheckEntity());

                int iComplex = 0;
                foreach (Complex complex in brp.Complexes)
                {
                  TestCore.WriteLine("    Complex number {0} ValidationLevel {1}", ++iComplex, complex.ValidationLevel);
                }

                var complexes = brp.Complexes.GetEnumerator();
                // The level is set on the enumerator rather than on the Brep, and each complex it
                // yields reports its own level. iComplex is not reset. With one complex, the first
                // loop prints 1 and this loop prints 2.
                complexes.ValidationLevel = ValidationLevel.QuickBrep;
                while (complexes.MoveNext())
                {
                  TestCore.WriteLine("    Complex number {0} ValidationLevel {1}", ++iComplex, complexes.Current.ValidationLevel);
                }
              }
            }
          }
          finally
          {
            space.Dispose();
          }
          tran.Commit();
        }

        fileForRead = GetFileForRead("cone.dwg", "*.dwg");
        using (Database db2 = CreateDatabase(false, true))
        {
          db2.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");

          using (Transaction tran = db2.TransactionManager.StartTransaction())
          {
            using( BlockTableRecord space = tran.GetObject(db2.CurrentSpaceId, OpenMode.ForRead, false) as BlockTableRecord )
            {
              foreach( ObjectId id in space )
              {
                using (Entity ent = (Entity)tran.GetObject(id, OpenMode.ForWrite))
                {
                  try
                  {
                    BrepValidationLevelDump(ent, ValidationLevel.QuickBrep);
                    BrepValidationLevelDump(ent, ValidationLevel.None);
                    BrepValidationLevelDump(ent, ValidationLevel.QuickBrep);
                  }
                  catch (Teigha.BoundaryRepresentation.Exception exc)
                  {
                    if (exc.InnerException != null)
                      TestCore.WriteToLog(exc.InnerException.Message);
                    TestCore.WriteToLog(exc.Message);
                  }
                }
              }
            }
            // Abort discards the read transaction, so cone.dwg's database is never written.
            tran.Abort();
          }
        }

        SaveAs(db, String.Format("BrepTest_"));
      }
    }
    #endregion
    #region Mesh2dFilter_Test
    /// <summary>
    /// Sets the element shape twice and the maximum aspect ratio on a Mesh2dControl, logging each
    /// value after setting it. It then inserts a Brep over a new, empty Solid3d into a filter with
    /// that control. No mesh is generated; the control's hash code is logged last.
    /// </summary>
    private void Mesh2dFilter_Test()
    {
      Mesh2dControl control = new Mesh2dControl();
      control.ElementShape = Element2dShape.Default;
      TestCore.WriteToLog(control.ElementShape.ToString());
      control.ElementShape = Element2dShape.AllTriangles;
      TestCore.WriteToLog(control.ElementShape.ToString());

      control.MaxAspectRatio = 5.0;
      TestCore.WriteToLog(control.MaxAspectRatio.ToString());

      Mesh2dFilter filter = new Mesh2dFilter();
      Brep tempBrep = new Brep(new Solid3d());
      filter.Insert(tempBrep, control);
      TestCore.WriteToLog("Hash code of Mesh2dControl:" + control.GetHashCode().ToString());
    }
    #endregion
    #region Element2d_Mesh2d_Node_Test
    /// <summary>
    /// Meshes the solid at handle 0x27D of sphere_and_mesh.dwg and rebuilds the mesh as a
    /// PolyFaceMesh in model space. The first pass over the elements gives each distinct node point
    /// a vertex number and appends a vertex for it. The second pass turns each element's corners
    /// into a FaceRecord using those numbers. The drawing is saved and the output file deleted at
    /// once, so only the success of SaveAs is checked.
    /// </summary>
    private void Element2d_Mesh2d_Node_Test()
    {
      string fileForRead = GetFileForRead("sphere_and_mesh.dwg", "*.dwg");
      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
        TransactionManager tm = db.TransactionManager;
        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord ms = (BlockTableRecord)tm.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
            {
              ObjectId id = ms.Database.GetObjectId(false, new Handle(0x27D), 0);
              Solid3d solid = id.GetObject(OpenMode.ForRead, false, true) as Solid3d;
              double diagonal;
              // The node spacing is one tenth of the extents' diagonal. Extents from (0,0,0) to
              // (3,4,0) give a diagonal of 5 and a spacing of 0.5.
              diagonal = solid.GeometricExtents.MinPoint.GetVectorTo(solid.GeometricExtents.MaxPoint).Length;
              using (Brep brep = new Brep(solid))
              {
                using (Mesh2dControl control = new Mesh2dControl())
                {
                  control.MaxNodeSpacing = diagonal / 10;
                  control.MaxSubdivisions = 100000u;
                  using (Mesh2dFilter filter = new Mesh2dFilter())
                  {
                    filter.Insert(brep, control);
                    // The mesh is appended to model space first. Its vertices and face records are
                    // then added to it, each registered with the transaction.
                    PolyFaceMesh polyMesh = new PolyFaceMesh();
                    polyMesh.SetDatabaseDefaults(db);
                    polyMesh.ColorIndex = 2;
                    ms.AppendEntity(polyMesh);
                    short v1 = 0;
                    short v2 = 0;
                    short v3 = 0;
                    short v4 = 0;
                    // The counters are shorts, matching FaceRecord's index type. An unchecked
                    // increment past 32767 wraps to -32768.
                    short vertexNumber = 0;
                    // The dictionary is keyed by the node's Point3d, so a point shared by several
                    // elements is appended once, provided the points compare equal as keys.
                    Dictionary<Point3d, short> vertexes = new Dictionary<Point3d, short>();
                    using (Mesh2d mesh2d = new Mesh2d(filter))
                    {
                      TestCore.WriteToLog("Hash code of MeshEntity: " + mesh2d.GetHashCode().ToString());
                      foreach (Element2d elem2d in mesh2d.Element2ds)
                      {
                        foreach (Node node in elem2d.Nodes)
                        {
                          if (!vertexes.ContainsKey(node.Point))
                          {
                            PolyFaceMeshVertex poly = new PolyFaceMeshVertex(node.Point);
                            polyMesh.AppendVertex(poly);
                            // The pre-increment numbers the first vertex 1. The face pass uses 0
                            // for a corner with no vertex.
                            vertexes.Add(node.Point, ++vertexNumber);

                            tr.AddNewlyCreatedDBObject(poly, true);
                          }
                          // Each node wrapper is disposed once its point has been read. Both
                          // passes dispose nodes this way, and the second pass also disposes each
                          // element.
                          node.Dispose();
                        }
                      }
                      foreach (Element2d elem2d in mesh2d.Element2ds)
                      {
                        List<Point3d> points = new List<Point3d>();
                        foreach (Node node in elem2d.Nodes)
                        {
                          points.Add(node.Point);
                          node.Dispose();
                        }
                        elem2d.Dispose();

                        // Each corner index falls back to 0 when its point was not recorded.
                        // Corners 0 to 2 are always read, so each element needs at least three
                        // nodes.
                        v1 = 0;
                        if (vertexes.ContainsKey(points[0]))
                        {
                          v1 = vertexes[points[0]];
                        }
                        v2 = 0;
                        if (vertexes.ContainsKey(points[1]))
                        {
                          v2 = vertexes[points[1]];
                        }
                        v3 = 0;
                        if (vertexes.ContainsKey(points[2]))
                        {
                          v3 = vertexes[points[2]];
                        }
                        v4 = 0;
                        // The fourth index is set only for four-node elements. A triangle mapped
                        // to vertices 5, 9 and 12 becomes FaceRecord(5, 9, 12, 0).
                        if (points.Count == 4)
                        {
                          if (vertexes.ContainsKey(points[3]))
                          {
                            v4 = vertexes[points[3]];
                          }
                        }
                        
                        FaceRecord faceRec = new FaceRecord(v1, v2, v3, v4);
                        polyMesh.AppendFaceRecord(faceRec);

                        tr.AddNewlyCreatedDBObject(faceRec, true);
                      }
                    }
                    tr.AddNewlyCreatedDBObject(polyMesh, true);
                    vertexes.Clear();
                  }
                }
              }
            }
          }
          tr.Commit();
        }
        // The file is written and then deleted, so it exists only briefly and nothing is left in
        // the output folder.
        db.SaveAs(TestAux.OutputDirectory + "Element2d_Mesh2d_Node_Test.dwg", DwgVersion.Current);
        File.Delete(TestAux.OutputDirectory + "Element2d_Mesh2d_Node_Test.dwg");
      }
    }
    #endregion

    #region DisposableWrapperEqualsOperator_Test
    /// <summary>
    /// Checks that == on B-rep wrappers compares the underlying entities, even when the two
    /// wrappers are reached by different paths. One walk goes from faces through loops and edges
    /// back to each edge's loops, counting loops whose Face equals the starting face. Another goes
    /// from vertices to their edges, counting edges whose ends include the starting vertex. Both
    /// counts must be 24. For example, a box has 6 four-sided faces, giving 6 × 4 = 24 face
    /// matches, and 8 vertices with 3 edges each, giving 8 × 3 = 24.
    /// </summary>
    private void DisposableWrapperEqualsOperator_Test()
    {
      string fileForRead = GetFileForRead("3dSolid.dwg", "*.dwg");
      using (Database db = CreateDatabase(false, true))
      {
        db.ReadDwgFile(fileForRead, System.IO.FileShare.Read, false, "");
        TransactionManager tm = db.TransactionManager;
        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTable bt = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead, false))
          {
            using (BlockTableRecord ms = (BlockTableRecord)tm.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
            {

              int facesNumber = 0;
              int vertexNumber = 0;
              ObjectId id;
              if (db.TryGetObjectId(new Handle(0x80), out id))
              {
                // The solid is opened through its ObjectId inside the active transaction. The
                // direct cast requires the object at handle 0x80 to be a Solid3d.
                Solid3d solid = (Solid3d)id.GetObject(OpenMode.ForWrite);
                Assert(null != solid);
                using (Brep brep = new Brep(solid))
                {
                  foreach (Face f in brep.Faces)
                  {
                    foreach (BoundaryLoop bl in f.Loops)
                    {
                      foreach (Edge e in bl.Edges)
                      {
                        foreach (BoundaryLoop bloop in e.Loops)
                        {
                          // Of each edge's loops, only the one on the face currently walked
                          // matches, so each face-edge use counts once.
                          if (bloop.Face == f)
                          {
                            facesNumber++;
                          }
                        }
                      }
                    }
                  }
                  foreach (Vertex v in brep.Vertices)
                  {
                    foreach (Edge e in v.Edges)
                    {
                      if (e.Vertex1 == v || e.Vertex2 == v)
                      {
                        vertexNumber++;
                      }
                    }
                  }
                  TestCore.WriteToLog("faces: " + facesNumber.ToString() + ", vertexes: " + vertexNumber.ToString());
                  Assert(facesNumber == 24);
                  Assert(vertexNumber == 24);
                }
              }
              else
              {
                TestCore.WriteToLog("Could not find object with given handle in the test file.");
                // A missing handle fails the test explicitly instead of passing with nothing
                // checked.
                Assert(false);
              }
            }
          }
          tr.Commit();
        }
        db.SaveAs(TestAux.OutputDirectory + "DisposableWrapperEqualsOperator_Test.dwg", DwgVersion.Current);
        File.Delete(TestAux.OutputDirectory + "DisposableWrapperEqualsOperator_Test.dwg");
      }
    }
    #endregion

    #region BrepEntity_Test
    /// <summary>
    /// Builds a 10-by-10-by-10 box in memory and queries the Brep's and its first face's measures.
    /// Every GetMassProperties overload must report Mass and Volume of exactly 1000, which is 10 ×
    /// 10 × 10. Areas, bound block, plain volume and perimeter are only logged.
    /// </summary>
    private void BrepEntity_Test()
    {
      using(Solid3d sol = new Solid3d())
      {
        sol.CreateBox(10, 10, 10);
        using(Brep brep = new Brep(sol))
        {
          // MoveNext is called once on each enumerator, so Current is the first face and then that
          // face's first loop.
          BrepFaceEnumerator faceEnum = brep.Faces.GetEnumerator();
          faceEnum.MoveNext();
          Face firstFace = faceEnum.Current;
          FaceLoopEnumerator loopEnum = firstFace.Loops.GetEnumerator();
          loopEnum.MoveNext();
          LoopType fLoopType = loopEnum.Current.LoopType;
          TestCore.WriteToLog("loopType: " + fLoopType.ToString());
          BoundBlock3d bb3 = brep.BoundBlock;
          TestCore.WriteToLog("bound block: " + bb3.ToString());
          double volume = brep.GetVolume();
          TestCore.WriteToLog("volume: " + volume.ToString());
          MassProperties massProps = brep.GetMassProperties();
          TestCore.WriteToLog("mass properties: " + massProps.ToString());
          Assert(massProps.Mass == 1000.0);
          Assert(massProps.Volume == 1000.0);
          massProps = brep.GetMassProperties(1.0);
          TestCore.WriteToLog("mass properties: " + massProps.ToString());
          Assert(massProps.Mass == 1000.0);
          Assert(massProps.Volume == 1000.0);
          massProps = brep.GetMassProperties(1.0, 0.5);
          TestCore.WriteToLog("mass properties: " + massProps.ToString());
          Assert(massProps.Mass == 1000.0);
          Assert(massProps.Volume == 1000.0);
          double tolAchieved = 0;
          // tolAchieved is filled by the out argument and logged with the properties. The
          // following GetArea overload overwrites it again.
          massProps = brep.GetMassProperties(1.0, 0.5, out tolAchieved);
          TestCore.WriteToLog("mass properties: " + massProps.ToString() + ", tolAchieved: " + tolAchieved.ToString());
          Assert(massProps.Mass == 1000.0);
          Assert(massProps.Volume == 1000.0);

          

          double fArea = firstFace.GetArea();
          TestCore.WriteToLog("area: " + fArea.ToString());
          fArea = firstFace.GetArea(1.0);
          TestCore.WriteToLog("area: " + fArea.ToString());
          fArea = firstFace.GetArea(1.0, out tolAchieved);
          TestCore.WriteToLog("area: " + fArea.ToString() + ", tolAchieved: " + tolAchieved.ToString());

          double bArea = brep.GetSurfaceArea();
          TestCore.WriteToLog("area: " + bArea.ToString());
          bArea = brep.GetSurfaceArea(1.0);
          TestCore.WriteToLog("area: " + bArea.ToString());
          // The value 5 is always replaced, because the out argument must be assigned by
          // GetSurfaceArea before it returns.
          tolAchieved = 5;
          bArea = brep.GetSurfaceArea(1.0, out tolAchieved);
          TestCore.WriteToLog("area: " + bArea.ToString() + ", tolAchieved: " + tolAchieved.ToString());

          double perimeter = brep.GetPerimeterLength();
          TestCore.WriteToLog("perimeter: " + perimeter.ToString());
        }
      }
    }
    #endregion

    #region Mesh2d_create_error
    /// <summary>
    /// Meshes the solid at handle 0x11F8 into triangles sized from its extents. It compares all
    /// three coordinates of one node point, read through the elements' and nodes' Current
    /// properties, against stored values using exact double equality. The test asserts failure at
    /// once if the handle is missing.
    /// </summary>
    public void Mesh2d_create_error()
    {
      using (Database db = new Database(false, false))
      {
        db.ReadDwgFile(GetFileForRead("mesh2d_net_eGeneralModelingFailure.dwg"), System.IO.FileShare.ReadWrite, true, "");
        ObjectId id;
        if (!db.TryGetObjectId(new Handle(0x11F8), out id))
        {
          Assert(false, "Could not find expected objectId in the test file.");
        }
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          Solid3d solid = tr.GetObject(id, OpenMode.ForRead) as Solid3d;
          double diagonal = solid.GeometricExtents.MinPoint.GetVectorTo(solid.GeometricExtents.MaxPoint).Length;
          using (Brep entBrep = new Brep(solid))
          using (Mesh2dControl control = new Mesh2dControl())
          {
            // Sizes come from the extents diagonal. A diagonal of 200 gives a distance tolerance
            // of 2 and a node spacing of 20.
            control.DistanceTolerance = diagonal / 100.0;
            control.ElementShape = Element2dShape.AllTriangles;
            control.MaxNodeSpacing = diagonal / 10.0;
            control.MaxSubdivisions = 100000u;
            using (Mesh2dFilter filter = new Mesh2dFilter())
            {
              filter.Insert(entBrep, control);
              using (Mesh2d mesh2d = new Mesh2d(filter))
              {
                Point3d point = mesh2d.Element2ds.GetEnumerator().Current.Nodes.GetEnumerator().Current.Point;
                Assert(point.X == 3199.4666916679757);
                Assert(point.Y == 1521.8120012263983);
                Assert(point.Z == 3.180752351732372);
              }
            }
          }
          tr.Commit();
        }
      }
    }
    #endregion

    #region Mesh2d_brepError
    /// <summary>
    /// Appends a 50-by-40-by-30 box to a new database and builds its Brep from a path naming the
    /// box's ObjectId. After meshing into triangles, it reads each element's associated entity's
    /// SubentId. Only completion without an exception is checked. The diagonal is sqrt(50² + 40² +
    /// 30²) = sqrt(5000) ≈ 70.71, so the distance tolerance is about 0.707.
    /// </summary>
    public void Mesh2d_brepError()
    {
      Database db = new Database();
      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        BlockTableRecord block = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
        Solid3d solidBox = new Solid3d();
        solidBox.CreateBox(50, 40, 30);
        block.AppendEntity(solidBox);
        tr.AddNewlyCreatedDBObject(solidBox, true);
        double diagonal = solidBox.GeometricExtents.MinPoint.GetVectorTo(solidBox.GeometricExtents.MaxPoint).Length;
        // The path uses a Null subentity type, so it names the whole box rather than one face,
        // edge or vertex.
        using (Brep brep = new Brep(new FullSubentityPath(new ObjectId[] { solidBox.ObjectId }, new SubentityId(SubentityType.Null, IntPtr.Zero))))
        using (Mesh2dControl control = new Mesh2dControl())
        {
          control.DistanceTolerance = diagonal / 100.0;
          control.ElementShape = Element2dShape.AllTriangles;
          using (Mesh2dFilter filter = new Mesh2dFilter())
          {
            filter.Insert(brep, control);
            using (Mesh2d mesh2d = new Mesh2d(filter))
            {
              ObjectId[] ids = new ObjectId[0];
              foreach (Element2d element in mesh2d.Element2ds)
              {
                _ = element.EntityAssociated.SubentityPath.SubentId;
              }
            }
          }
        }
        solidBox.Dispose();
        tr.Commit();
      }
    }
    #endregion
    #region FullSubentityPathCtor_Test
    /// <summary>
    /// Appends a 100-unit box cube in its own transaction and commits, so the solid is
    /// database-resident before any path names it. The path and the Brep are then built outside any
    /// transaction. Both must report IsNull as false.
    /// </summary>
    public void FullSubentityPathCtor_Test()
    {
      using (Database dbModel = new Database(true, true))
      {
        ObjectId id;
        FullSubentityPath fsp;
        using (Transaction tr = dbModel.TransactionManager.StartTransaction())
        {
          BlockTableRecord btr = tr.GetObject(dbModel.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
          Solid3d solid3d = new Solid3d();
          solid3d.CreateBox(100, 100, 100);
          id = btr.AppendEntity(solid3d);
          Assert(!id.IsNull, "Object ID should not be null.");
          tr.AddNewlyCreatedDBObject(solid3d, true);
          tr.Commit();
        }
        // The ObjectId kept from the committed transaction is the only link to the solid here. The
        // path is built from it alone.
        fsp = new FullSubentityPath(new ObjectId[] { id }, new SubentityId(SubentityType.Null, IntPtr.Zero));
        Assert(!fsp.IsNull, "FullSubentityPath should not be null.");
        Brep brep = new Brep(fsp);
        Assert(!brep.IsNull, "Brep object should not be null.");
      }
    }
    #endregion
    #endregion
  }
}
