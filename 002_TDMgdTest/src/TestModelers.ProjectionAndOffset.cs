/*
 * Runs the solid modeler's projection and offset operations on entities loaded from DWG files and
 * saves each modified drawing under a new name. The test entry methods read a drawing and look up
 * entities by fixed handles. Helper overloads then project curves onto a plane surface, a general
 * surface or a 3D solid. Each projected result goes into the current space and is moved by a
 * displacement matrix, so runs with different directions land side by side. The offset tests build
 * offset surfaces at several distances and colors. Expected modeler failures are checked by
 * comparing the exception message text.
 */
using System;
using System.Drawing;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;

namespace TD_MgdTest
{
  using System;

  using Teigha.Colors;
  using Teigha.DatabaseServices;
  using Surface = Teigha.DatabaseServices.Surface;
  using Teigha.Geometry;

  internal partial class TestModelers: TestCore
  {
    /// <summary>
    /// Projects the entities at three fixed handles first onto the plane surface at handle 573,
    /// then onto the surface at handle 647, using the surface overload. A handle missing from the
    /// drawing makes TryGetObjectId return false, and that whole block is skipped without error.
    /// </summary>
    void ProjectOnTo_14533(Database database, Vector3d projDirection, Matrix3d matTr)
    {
      Handle ftHandle1 = new Handle (573);
      Handle ftHandle2 = new Handle (694);
      Handle ftHandle3 = new Handle (707);
      Handle ftHandle4 = new Handle (708);

      Handle exHandle = new Handle (647);

      using (Transaction tr = database.TransactionManager.StartTransaction ())
      {
        // The space record is opened through the ObjectId rather than the transaction, so it is
        // disposed explicitly in the finally block even when a nested projection throws.
        BlockTableRecord space = (BlockTableRecord) database.CurrentSpaceId.GetObject (OpenMode.ForWrite);
        try
        {
          ObjectId objId;
          if (database.TryGetObjectId (ftHandle1, out objId))
          {
            // The source surface is opened read-only in this outer transaction while each nested
            // call starts its own transaction on the same database.
            PlaneSurface ftSrf = (PlaneSurface) tr.GetObject (objId, OpenMode.ForRead);
            ProjectOnTo_14533 (database, ftSrf, ftHandle2, projDirection, matTr);
            ProjectOnTo_14533 (database, ftSrf, ftHandle3, projDirection, matTr);
            ProjectOnTo_14533 (database, ftSrf, ftHandle4, projDirection, matTr);
          }

          if (database.TryGetObjectId (exHandle, out objId))
          {
            Surface exSrf = (Surface) tr.GetObject (objId, OpenMode.ForRead);
            ProjectOnTo_14533 (database, exSrf, ftHandle2, projDirection, matTr);
            ProjectOnTo_14533 (database, exSrf, ftHandle3, projDirection, matTr);
            ProjectOnTo_14533 (database, exSrf, ftHandle4, projDirection, matTr);
          }
        }
        finally
        {
          if (space != null) space.Dispose ();
        }
        tr.Commit ();
      }
    }

    /// <summary>
    /// Projects one entity onto a solid along projDirection. Each resulting entity is appended to
    /// the current space and then moved by matTr. Commit happens only after every result is added.
    /// If ProjectOnToSolid throws, the transaction is disposed without commit, so any entities
    /// already appended are rolled back. A missing handle does nothing at all.
    /// </summary>
    void ProjectOnToSolid_14533(Database database, Solid3d sol, Handle entHandle, Vector3d projDirection, Matrix3d matTr)
    {
      using (Transaction tr = database.TransactionManager.StartTransaction ())
      {
        BlockTableRecord space = (BlockTableRecord) database.CurrentSpaceId.GetObject (OpenMode.ForWrite);
        try
        {
          ObjectId objId;
          if (database.TryGetObjectId (entHandle, out objId))
          {
            Entity ent = (Entity) tr.GetObject (objId, OpenMode.ForRead);

            // Rays and xlines are unbounded, so for them the only accepted failure is
            // eInvalidInput. A successful projection is not asserted either way.
            if (ent is Ray || ent is Xline)
            {
              try
              {
                // The modeler returns the projected entities as a collection. Each one must be
                // appended and registered before it is transformed.
                foreach (Entity ent_prj in sol.ProjectOnToSolid (ent, projDirection))
                {
                  space.AppendEntity (ent_prj);
                  tr.AddNewlyCreatedDBObject (ent_prj, true);
                  // The displacement is applied after registration. For example, with matTr =
                  // Displacement(150,50,0), a projected point at (10,10,0) ends up at (160,60,0).
                  ent_prj.TransformBy (matTr);
                }
                tr.Commit ();
              }
              catch (Exception ex)
              {
                // Only the message text is compared, so any exception type carrying
                // "eInvalidInput" passes this check.
                Assert (ex.Message == "eInvalidInput");
              }
            }
            else
            {
              try
              {
                // For bounded curves the same append, register and transform sequence is used.
                // Here the expected modeler error is a general modeling failure instead.
                foreach (Entity ent_prj in sol.ProjectOnToSolid (ent, projDirection))
                {
                  space.AppendEntity (ent_prj);
                  tr.AddNewlyCreatedDBObject (ent_prj, true);
                  ent_prj.TransformBy (matTr);
                }
                tr.Commit ();
              }
              catch (Exception ex)
              {
                // Any other exception message fails this assertion. The caught exception is
                // swallowed, so the caller continues with the next projection.
                Assert(ex.Message == "eGeneralModelingFailure");
              }
            }
          }
        }
        finally
        {
          if (space != null) space.Dispose ();
        }
      }
    }

    /// <summary>
    /// Looks up the solid at handle 684 and projects the three wire curves at handles 806, 809 and
    /// 810 onto it. Each projection runs in its own nested transaction via the solid overload.
    /// </summary>
    void ProjectOnToSolid_14533(Database database, Vector3d projDirection, Matrix3d matTr)
    {
      Handle cuboidHandle = new Handle (684);
      Handle wirecurve1Handle = new Handle (806);
      Handle wirecurve2Handle = new Handle (809);
      Handle wirecurve3Handle = new Handle (810);

      using (Transaction tr = database.TransactionManager.StartTransaction ())
      {
        BlockTableRecord space = (BlockTableRecord) database.CurrentSpaceId.GetObject (OpenMode.ForWrite);
        try
        {
          ObjectId objId;
          if (database.TryGetObjectId (cuboidHandle, out objId))
          {
            // The solid stays open for read in the outer transaction across all three nested
            // projections. The nested transactions only add new entities and never modify it.
            Solid3d cuboid = (Solid3d) tr.GetObject (objId, OpenMode.ForRead);
            ProjectOnToSolid_14533 (database, cuboid, wirecurve1Handle, projDirection, matTr);
            ProjectOnToSolid_14533 (database, cuboid, wirecurve2Handle, projDirection, matTr);
            ProjectOnToSolid_14533 (database, cuboid, wirecurve3Handle, projDirection, matTr);
          }
        }
        finally
        {
          if (space != null) space.Dispose ();
        }
        tr.Commit ();
      }
    }

    /// <summary>
    /// Driver for the projection tests, which runs only when TestAux.CheckSpaModeler returns true.
    /// Each of the three drawings is read into a fresh database, projected along several
    /// directions, and saved under its own name.
    /// </summary>
    void ProjectOnTo_14533_Test()
    {
      if (TestAux.CheckSpaModeler ())
      {
        string file_path;

        file_path = GetFileForRead ("ProjectOnTo.dwg", "*.dwg");
        using (Database database = CreateDatabase (false, false))
        {
          database.ReadDwgFile (file_path, FileOpenMode.OpenForReadAndAllShare, false, "");
          // Straight down the Z axis, with results moved by (150,50,0). The following calls tilt
          // the direction and use larger X shifts, so the four result sets do not overlap.
          ProjectOnTo_14533 (database, Vector3d.ZAxis, Matrix3d.Displacement (new Vector3d (150.0, 50.0, 0.0)));
          // Direction (0,0.5,0.5) lies halfway between the Y and Z axes, that is, 45 degrees from
          // Z in the YZ plane.
          ProjectOnTo_14533 (database, new Vector3d (0.0, 0.5, 0.5), Matrix3d.Displacement (new Vector3d (300.0, 100.0, 0.0)));
          ProjectOnTo_14533 (database, new Vector3d (0.2, 0.0, 0.5), Matrix3d.Displacement (new Vector3d (400.0, 100.0, 0.0)));
          ProjectOnTo_14533 (database, new Vector3d (0.2, 0.3, 0.5), Matrix3d.Displacement (new Vector3d (500.0, 100.0, 0.0)));
          SaveAs (database, "ProjectOnTo_14533_");
        }

        file_path = GetFileForRead ("ProjectOnToSolid.dwg", "*.dwg");
        using (Database database = CreateDatabase (false, false))
        {
          database.ReadDwgFile (file_path, FileOpenMode.OpenForReadAndAllShare, false, "");
          // The same four direction and displacement pairs as the surface runs are repeated for
          // the solid drawing.
          ProjectOnToSolid_14533 (database, Vector3d.ZAxis, Matrix3d.Displacement (new Vector3d (150.0, 50.0, 0.0)));
          ProjectOnToSolid_14533 (database, new Vector3d (0.0, 0.5, 0.5), Matrix3d.Displacement (new Vector3d (300.0, 100.0, 0.0)));
          ProjectOnToSolid_14533 (database, new Vector3d (0.2, 0.0, 0.5), Matrix3d.Displacement (new Vector3d (400.0, 100.0, 0.0)));
          ProjectOnToSolid_14533 (database, new Vector3d (0.2, 0.3, 0.5), Matrix3d.Displacement (new Vector3d (500.0, 100.0, 0.0)));
          SaveAs (database, "ProjectOnToSolid_14533_");
        }

        // This drawing is projected with Matrix3d.Identity everywhere, so results stay exactly
        // where the modeler creates them.
        file_path = GetFileForRead ("38815-ProjectOnSolidsSurfaces.dwg", "*.dwg");
        Handle cuboidHandle = new Handle (170);
        Handle wirecurveHandle = new Handle (356);
        Handle planarWirecurve1Handle = new Handle (359);
        Handle planarWirecurve2Handle = new Handle (175);
        Handle planarWirecurve3Handle = new Handle (291);
        Handle planarWirecurve4Handle = new Handle (292);
        Handle cuboid1Handle = new Handle (171);
        Handle wirecurve1Handle = new Handle (357);
        Handle cuboid2Handle = new Handle (172);
        // This handle has the same value, 292, as planarWirecurve4Handle, so both names resolve to
        // the same object.
        Handle surfaceHandle = new Handle (292);
        using (Database database = CreateDatabase (false, false))
        {
          database.ReadDwgFile (file_path, FileOpenMode.OpenForReadAndAllShare, false, "");
          using (Transaction tr = database.TransactionManager.StartTransaction ())
          {
            BlockTableRecord space = (BlockTableRecord) database.CurrentSpaceId.GetObject (OpenMode.ForWrite);
            try
            {
              ObjectId objId;
              if (database.TryGetObjectId (cuboidHandle, out objId))
              {
                Solid3d cuboid = (Solid3d) tr.GetObject (objId, OpenMode.ForRead);
                // The direction (1,1,0) is horizontal, so this wire curve is projected sideways
                // onto the solid at handle 170.
                ProjectOnToSolid_14533 (database, cuboid, wirecurveHandle, new Vector3d (1.0, 1.0, 0.0), Matrix3d.Identity);
                ProjectOnToSolid_14533 (database, cuboid, planarWirecurve1Handle, new Vector3d (1.0, 1.0, 0.5), Matrix3d.Identity);
                ProjectOnToSolid_14533 (database, cuboid, planarWirecurve2Handle, new Vector3d (-1.0, 2.3, 0.0), Matrix3d.Identity);
                ProjectOnToSolid_14533 (database, cuboid, planarWirecurve3Handle, new Vector3d (-2.8, 13.2, 0.0), Matrix3d.Identity);
                ProjectOnToSolid_14533 (database, cuboid, planarWirecurve4Handle, new Vector3d (-8.9, 11.8, 0.0), Matrix3d.Identity);
                // The curve at handle 292 is projected a second time along a different, slightly
                // raised direction. Each call appends its own set of results.
                ProjectOnToSolid_14533 (database, cuboid, planarWirecurve4Handle, new Vector3d (-6.7, 8.3, 0.7), Matrix3d.Identity);
              }

              if (database.TryGetObjectId (cuboid1Handle, out objId))
              {
                Solid3d cuboid = (Solid3d) tr.GetObject (objId, OpenMode.ForRead);
                // The second solid reuses two of the curves already projected onto the first
                // solid, so the same source curves produce results on both solids.
                ProjectOnToSolid_14533 (database, cuboid, wirecurve1Handle, new Vector3d (1.0, 1.0, 0.0), Matrix3d.Identity);
                ProjectOnToSolid_14533 (database, cuboid, planarWirecurve1Handle, new Vector3d (1.0, 1.0, 0.5), Matrix3d.Identity);
                ProjectOnToSolid_14533 (database, cuboid, planarWirecurve3Handle, new Vector3d (-2.8, 13.2, 0.0), Matrix3d.Identity);
              }

              if (database.TryGetObjectId (cuboid2Handle, out objId))
              {
                Solid3d cuboid = (Solid3d) tr.GetObject (objId, OpenMode.ForRead);
                // The entity at handle 292 is projected onto the third solid. Whether it is a
                // surface or a curve, failure must carry one of the two messages the helper
                // accepts.
                ProjectOnToSolid_14533 (database, cuboid, surfaceHandle, new Vector3d (0.43, 10.31, 0.7), Matrix3d.Identity);
              }
            }
            finally
            {
              if (space != null) space.Dispose ();
            }
            // The outer transaction only read objects; the new entities were already committed by
            // the nested transactions.
            tr.Commit ();
          }
          SaveAs (database, "ProjectOnSolidsSurfaces_14533_");
        }
      }
    }

    /// <summary>
    /// Creates offset surfaces from six surfaces in Surfaces.dwg at fixed distances, only when the
    /// modeler is available. Color indexes are derived from each surface's number, for example 1,
    /// 10 and 100 for the first surface, so results can be told apart.
    /// </summary>
    void Surface_CreateOffsetSurface_12168_Test()
    {
      if (TestAux.CheckSpaModeler ())
      {
        string file_path = GetFileForRead ("Surfaces.dwg", "*.dwg");

        ObjectId objId;
        Handle handle1 = new Handle (589);
        Handle handle2 = new Handle (604);
        Handle handle3 = new Handle (605);
        Handle handle4 = new Handle (622);
        Handle handle5 = new Handle (624);
        Handle handle6 = new Handle (638);

        using (Database database = CreateDatabase (false, false))
        {
          database.ReadDwgFile (file_path, FileOpenMode.OpenForReadAndAllShare, false, "");
          using (Transaction tr = database.TransactionManager.StartTransaction ())
          {
            // Here the space is opened through the transaction inside a using block, so it is
            // disposed before the commit.
            using (BlockTableRecord space = (BlockTableRecord) tr.GetObject (database.CurrentSpaceId, OpenMode.ForWrite))
            {
              if (database.TryGetObjectId (handle1, out objId))
              {
                Surface surface1 = (Surface) tr.GetObject (objId, OpenMode.ForWrite);
                // The two-argument CreateOffsetSurface returns an in-memory entity. It joins the
                // drawing only through AppendEntity and AddNewlyCreatedDBObject.
                Entity offsetSurface1 = Surface.CreateOffsetSurface (surface1, 10.0);
                space.AppendEntity (offsetSurface1);
                tr.AddNewlyCreatedDBObject (offsetSurface1, true);
                // The color is set after registration, on the entity already owned by the space.
                offsetSurface1.ColorIndex = 1;
                Entity offsetSurface2 = Surface.CreateOffsetSurface (surface1, 100.0);
                space.AppendEntity (offsetSurface2);
                tr.AddNewlyCreatedDBObject (offsetSurface2, true);
                offsetSurface2.ColorIndex = 10;
                Entity offsetSurface3 = Surface.CreateOffsetSurface (surface1, 200.0);
                space.AppendEntity (offsetSurface3);
                tr.AddNewlyCreatedDBObject (offsetSurface3, true);
                offsetSurface3.ColorIndex = 100;
              }
              if (database.TryGetObjectId (handle2, out objId))
              {
                Surface surface2 = (Surface) tr.GetObject (objId, OpenMode.ForWrite);
                Entity offsetSurface1 = Surface.CreateOffsetSurface (surface2, 10.0);
                space.AppendEntity (offsetSurface1);
                tr.AddNewlyCreatedDBObject (offsetSurface1, true);
                offsetSurface1.ColorIndex = 2;
                Entity offsetSurface2 = Surface.CreateOffsetSurface (surface2, 100.0);
                space.AppendEntity (offsetSurface2);
                tr.AddNewlyCreatedDBObject (offsetSurface2, true);
                offsetSurface2.ColorIndex = 20;
                // The third offset for this surface uses 500 rather than 200, which is the largest
                // distance tried.
                Entity offsetSurface3 = Surface.CreateOffsetSurface (surface2, 500.0);
                space.AppendEntity (offsetSurface3);
                tr.AddNewlyCreatedDBObject (offsetSurface3, true);
                offsetSurface3.ColorIndex = 102;
              }
              if (database.TryGetObjectId (handle3, out objId))
              {
                Surface surface3 = (Surface) tr.GetObject (objId, OpenMode.ForWrite);
                Entity offsetSurface1 = Surface.CreateOffsetSurface (surface3, 10.0);
                space.AppendEntity (offsetSurface1);
                tr.AddNewlyCreatedDBObject (offsetSurface1, true);
                offsetSurface1.ColorIndex = 3;
                Entity offsetSurface2 = Surface.CreateOffsetSurface (surface3, 100.0);
                space.AppendEntity (offsetSurface2);
                tr.AddNewlyCreatedDBObject (offsetSurface2, true);
                offsetSurface2.ColorIndex = 30;
              }
              if (database.TryGetObjectId (handle4, out objId))
              {
                Surface surface4 = (Surface) tr.GetObject (objId, OpenMode.ForWrite);
                // The fourth surface gets small offsets of 2 and 20 rather than 10 and 100.
                Entity offsetSurface1 = Surface.CreateOffsetSurface (surface4, 2.0);
                space.AppendEntity (offsetSurface1);
                tr.AddNewlyCreatedDBObject (offsetSurface1, true);
                offsetSurface1.ColorIndex = 4;
                Entity offsetSurface2 = Surface.CreateOffsetSurface (surface4, 20.0);
                space.AppendEntity (offsetSurface2);
                tr.AddNewlyCreatedDBObject (offsetSurface2, true);
                offsetSurface2.ColorIndex = 31;
              }
              if (database.TryGetObjectId (handle5, out objId))
              {
                Surface surface5 = (Surface) tr.GetObject (objId, OpenMode.ForWrite);
                Entity offsetSurface1 = Surface.CreateOffsetSurface (surface5, 10.0);
                space.AppendEntity (offsetSurface1);
                tr.AddNewlyCreatedDBObject (offsetSurface1, true);
                offsetSurface1.ColorIndex = 5;
                Entity offsetSurface2 = Surface.CreateOffsetSurface (surface5, 100.0);
                space.AppendEntity (offsetSurface2);
                tr.AddNewlyCreatedDBObject (offsetSurface2, true);
                offsetSurface2.ColorIndex = 50;
                Entity offsetSurface3 = Surface.CreateOffsetSurface (surface5, 500.0);
                space.AppendEntity (offsetSurface3);
                tr.AddNewlyCreatedDBObject (offsetSurface3, true);
                offsetSurface3.ColorIndex = 105;
              }
              // The surface at handle 638 must fail to offset by 2 with a general modeling
              // failure. No result is appended, and a success is not asserted.
              if (database.TryGetObjectId (handle6, out objId))
              {
                Surface surface6 = (Surface) tr.GetObject (objId, OpenMode.ForWrite);
                try
                {
                  Surface.CreateOffsetSurface (surface6, 2.0);
                }
                catch (Exception ex)
                {
                  Assert (ex.Message == "eGeneralModelingFailure");
                }
              }
            }
            tr.Commit ();
          }
          SaveAs (database, "Surface_CreateOffsetSurface_12168_");
        }
      }
    }

    /// <summary>
    /// Builds an extruded spline surface twice and offsets each copy by 2, passing false and then
    /// true as the final flag. The copies are shifted by (200,0,0) and (200,100,0) and colored 3
    /// and 4 so they can be compared.
    /// </summary>
    void Surface_CreateOffsetSurface_Associate_12168_Test()
    {
      string file_path = GetFileForRead ("Surfaces.dwg", "*.dwg");

      using (Database database = CreateDatabase (true, true))
      {
        if (TestAux.CheckSpaModeler ())
        {
          using (Transaction tr = database.TransactionManager.StartTransaction ())
          {
            using (BlockTableRecord space = (BlockTableRecord) tr.GetObject (database.CurrentSpaceId, OpenMode.ForWrite))
            {
              // The extrusion vector is 10 units along Z. The same spline, options and color are
              // reused for both extrusions.
              Vector3d extrV = Vector3d.ZAxis * 10.0;
              SweepOptions swOpts = new SweepOptions();
              Color color = Color.FromRgb (123, 72, 55);
              Point3dCollection pts = new Point3dCollection ();
              pts.Add (new Point3d (-4.99, -6.41, 0));
              pts.Add (new Point3d (-7.05, -3.97, 0));
              pts.Add (new Point3d (-5.92, -1.49, 0));
              pts.Add (new Point3d (-8.39, -3.86, 0));
              // The four fit points all lie at z = 0, so the spline is planar in the XY plane
              // before extrusion.
              Spline sp = new Spline (pts, 3, 0.0);

              ObjectId objId;
              // The three-argument overload returns an ObjectId, meaning the offset surface is
              // already in the database and is reopened here for write. createExtrudedSurface is
              // called again for the second offset, so each offset has its own source surface.
              objId = Teigha.DatabaseServices.Surface.CreateOffsetSurface (createExtrudedSurface (sp, extrV, swOpts, color, database.CurrentSpaceId, tr), 2.0, false);
              using (Surface surf = (Surface) tr.GetObject (objId, OpenMode.ForWrite))
              {
                // Moving the offset by 200 along X separates it from the source extrusion near the
                // origin.
                surf.TransformBy (Matrix3d.Displacement (new Vector3d (200.0, 0.0, 0.0)));
                surf.ColorIndex = 3;
              }
              objId = Teigha.DatabaseServices.Surface.CreateOffsetSurface (createExtrudedSurface (sp, extrV, swOpts, color, database.CurrentSpaceId, tr), 2.0, true);
              using (Surface surf = (Surface) tr.GetObject (objId, OpenMode.ForWrite))
              {
                surf.TransformBy (Matrix3d.Displacement (new Vector3d (200.0, 100.0, 0.0)));
                surf.ColorIndex = 4;
              }
            }
            tr.Commit ();
          }

          SaveAs (database, "Surface_CreateOffsetSurface_Associate_12168_");
        }
      }
    }

    /// <summary>
    /// Checks one entity as a sweep path. It logs the handle, type and CheckSweepCurve results,
    /// then compares the closed flag, planarity and vector against the expected values only when
    /// the curve is not non-planar. The arc length and point are logged but not compared. The
    /// transaction is never committed.
    /// </summary>
    void CheckSweepCurveOptions(Database database, Handle hdl, SweepOptions sweepOpt, double dAppLen, bool bCld, Planarity pln, Point3d point, Vector3d vector)
    {
      ObjectId objId;

      using (Transaction tr = database.TransactionManager.StartTransaction ())
      {
        if (database.TryGetObjectId (hdl, out objId))
        {
          DBObject obj = tr.GetObject (objId, OpenMode.ForWrite);

          if (obj is Entity)
          {
            WriteLine ("Handle-{0}, type-{1}", obj.Handle, obj.GetType ());
            Entity line = (Entity) obj;

            if (line.IsPlanar)
            {
              Plane rcplane = line.GetPlane ();
            }

            try
            {
              // The second argument to CheckSweepCurve is passed as true. Its output carries arc
              // length, closure, planarity, a point and a vector.
              SweepOptionsCheckSweepCurveOut ar = sweepOpt.CheckSweepCurve (line, true);
              double dAppArcLen = ar.ApproximateArcLength;
              bool closed = ar.Closed;
              Planarity planarity = ar.Planarity;
              Point3d point1 = ar.Point;
              Vector3d vector1 = ar.Vector;
              WriteLine ("    CheckSweepCurve ApproximateArcLength-{0}, Closed-{1}, Planarity-{2}, Point-{3}, Vector-{4}",
                dAppArcLen, closed, planarity, point1, vector1);
              // For a non-planar curve the returned vector and closed flag are not compared, so
              // any value passes.
              if (planarity != Planarity.NonPlanar)
              {
                Assert (closed == bCld, "Closed");
                Assert (planarity == pln, "Planarity");
                // The vector must match in both length and direction within 1e-9. For example,
                // (0,0,1) against (0,0,1.0000001) fails.
                Assert (vector1.IsEqualTo (vector, new Tolerance (1e-9, 1e-9)), "Vector");
              }
            }
            catch (Exception ex)
            {
              WriteLine ("Exception - {0}", ex.Message);
              // A rejected sweep path passes only when the exception message is eInvalidInput. Any
              // other message fails the assertion after it has been logged.
              Assert (ex.Message == "eInvalidInput");
            }
          }
        }
      }
    }
  }
}
