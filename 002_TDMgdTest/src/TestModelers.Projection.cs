/*
 * Projects entities onto a surface or a solid, appends the projected results to the current space,
 * and checks the error messages raised for inputs that the projection rejects. The outer
 * ProjectOnTo_11967 and ProjectOnToSolid_11967 overloads open a target by fixed handle and call
 * the per-entity overloads once for each entity handle. Each per-entity call runs its own
 * transaction, nested inside the caller's. ProjectOnTo_11967_Test drives both outer overloads over
 * four projection directions on two drawings and saves each result.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Surface = Teigha.DatabaseServices.Surface;
using System;

namespace TD_MgdTest
{
  partial class TestModelers : TestCore
  {
    /// <summary>
    /// Looks up entHandle and projects a non-solid entity onto plSurf along projDirection, then
    /// adds every returned entity to the current space and moves it by matTr. A solid is projected
    /// only to check that any exception carries eInvalidInput. A missing handle leaves the
    /// transaction uncommitted. Exceptions from the non-solid projection are not caught here and
    /// reach the caller.
    /// </summary>
    private void ProjectOnTo_11967(Database database, Surface plSurf, Handle entHandle, Vector3d projDirection, Matrix3d matTr)
    {
      ObjectId objId;
      using (Transaction tr = database.TransactionManager.StartTransaction())
      using (BlockTableRecord blockTableRecord = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
      {
        if (database.TryGetObjectId(entHandle, out objId))
        {
          Entity ent = (Entity)tr.GetObject(objId, OpenMode.ForRead);
          if (ent is Solid3d)
          {
            try
            {
              Solid3d solid = (Solid3d)ent;
              plSurf.ProjectOnToSurface(solid, projDirection);
            }
            catch (Exception ex)
            {
              // Only the message text is compared; if the call returns normally, nothing is
              // asserted and its result is dropped.
              Assert(ex.Message == "eInvalidInput");
            }
            // Returning before Commit lets the using blocks dispose the transaction uncommitted,
            // so nothing is added for a solid.
            return;
          }
          DBObjectCollection entitySet = plSurf.ProjectOnToSurface(ent, projDirection);
          foreach (Entity res in entitySet)
          {
            // Each result is appended and registered with the transaction before TransformBy, so
            // the move is applied to an entity that already belongs to the database. With the
            // test's displacement (150, 50, 0), it lands 150 along X and 50 along Y from where the
            // projection put it.
            blockTableRecord.AppendEntity(res);
            tr.AddNewlyCreatedDBObject(res, true);
            res.TransformBy(matTr);
          }
          tr.Commit();
        }
      }
    }

    /// <summary>
    /// Opens the surface at 0x23D, then the one at 0x287, and projects the same seven entities onto
    /// each. The handles 574, 575, 576 and 590 are decimal for 0x23E, 0x23F, 0x240 and 0x24E, so
    /// the set is 0x23D to 0x241 plus 0x24E and 0x25C. The first call therefore projects the plane
    /// surface onto itself.
    /// </summary>
    private void ProjectOnTo_11967(Database database, Vector3d projDirection, Matrix3d matTr)
    {
      ObjectId objId;
      using (Transaction tr = database.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord blockTableRecord = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          if (database.TryGetObjectId(new Handle(0x23D), out objId))
          {
            // The cast to PlaneSurface throws if 0x23D holds another kind of entity; the second
            // target is cast only to the base Surface.
            PlaneSurface pls = (PlaneSurface)tr.GetObject(objId, OpenMode.ForRead);
            ProjectOnTo_11967(database, pls, new Handle(0x23D), projDirection, matTr);
            ProjectOnTo_11967(database, pls, new Handle(574), projDirection, matTr);
            ProjectOnTo_11967(database, pls, new Handle(575), projDirection, matTr);
            ProjectOnTo_11967(database, pls, new Handle(576), projDirection, matTr);
            ProjectOnTo_11967(database, pls, new Handle(0x241), projDirection, matTr);
            ProjectOnTo_11967(database, pls, new Handle(590), projDirection, matTr);
            ProjectOnTo_11967(database, pls, new Handle(0x25C), projDirection, matTr);
          }
          if (database.TryGetObjectId(new Handle(0x287), out objId))
          {
            Surface s = (Surface)tr.GetObject(objId, OpenMode.ForRead);
            ProjectOnTo_11967(database, s, new Handle(0x23D), projDirection, matTr);
            ProjectOnTo_11967(database, s, new Handle(574), projDirection, matTr);
            ProjectOnTo_11967(database, s, new Handle(575), projDirection, matTr);
            ProjectOnTo_11967(database, s, new Handle(576), projDirection, matTr);
            ProjectOnTo_11967(database, s, new Handle(0x241), projDirection, matTr);
            ProjectOnTo_11967(database, s, new Handle(590), projDirection, matTr);
            ProjectOnTo_11967(database, s, new Handle(0x25C), projDirection, matTr);
          }
        }
        // The per-entity transactions have already committed or been discarded on their own before
        // this outer commit runs.
        tr.Commit();
      }
    }

    /// <summary>
    /// Follows the surface overload but projects onto the solid sol. Here the non-solid case is
    /// also wrapped: a failure must carry eGeneralModelingFailure, and because Commit is skipped,
    /// results already appended in that call are discarded along with the transaction.
    /// </summary>
    private void ProjectOnToSolid_11967(Database database, Solid3d sol, Handle entHandle, Vector3d projDirection, Matrix3d matTr)
    {
      ObjectId objId;
      using (Transaction tr = database.TransactionManager.StartTransaction())
      using (BlockTableRecord blockTableRecord = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
      {
        if (database.TryGetObjectId(entHandle, out objId))
        {
          Entity ent = (Entity)tr.GetObject(objId, OpenMode.ForRead);
          if (ent is Solid3d)
          {
            try
            {
              Solid3d solid = (Solid3d)ent;
              sol.ProjectOnToSolid(solid, projDirection);
            }
            catch (Exception ex)
            {
              Assert(ex.Message == "eInvalidInput");
            }
            return;
          }
          try
          {
            foreach (Entity res in sol.ProjectOnToSolid(ent, projDirection))
            {
              blockTableRecord.AppendEntity(res);
              tr.AddNewlyCreatedDBObject(res, true);
              res.TransformBy(matTr);
            }
            tr.Commit();
          }
          catch (Exception ex)
          {
            Assert(ex.Message == "eGeneralModelingFailure");
          }
        }
      }
    }

    /// <summary>
    /// Uses the solid at 0x2AC as the target and adds four entity handles (0x2B9, 0x2C1, 0x30F,
    /// 0x317) to the seven used by the surface test.
    /// </summary>
    private void ProjectOnToSolid_11967(Database database, Vector3d projDirection, Matrix3d matTr)
    {
      ObjectId objId;
      using (Transaction tr = database.TransactionManager.StartTransaction())
      {
        using (BlockTableRecord blockTableRecord = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          if (database.TryGetObjectId(new Handle(0x2AC), out objId))
          {
            Solid3d sol = (Solid3d)tr.GetObject(objId, OpenMode.ForRead);
            ProjectOnToSolid_11967(database, sol, new Handle(0x23D), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(574), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(575), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(576), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(0x241), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(590), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(0x25C), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(0x2B9), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(0x2C1), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(0x30F), projDirection, matTr);
            ProjectOnToSolid_11967(database, sol, new Handle(0x317), projDirection, matTr);
          }
        }
        tr.Commit();
      }
    }

    /// <summary>
    /// Each drawing gets four passes: the Z axis, then (0, 0.5, 0.5), (0.2, 0, 0.5) and (0.2, 0.3,
    /// 0.5). Each pass has its own displacement, so its results are added at a different offset,
    /// for example 300 along X and 100 along Y for the second pass.
    /// </summary>
    private void ProjectOnTo_11967_Test()
    {
      if (TestAux.CheckSpaModeler())
      {
        string sFile;
        sFile = GetFileForRead("ProjectOnTo.dwg");
        // Each drawing is read into its own fresh database, saved under its own name, and disposed
        // before the next one is read.
        using (Database dstDb = CreateDatabase(false, false))
        {
          dstDb.ReadDwgFile(sFile, FileOpenMode.OpenForReadAndAllShare, false, "");
          ProjectOnTo_11967(dstDb, Vector3d.ZAxis, Matrix3d.Displacement(new Vector3d(150, 50, 0)));
          ProjectOnTo_11967(dstDb, new Vector3d(0, 0.5, 0.5), Matrix3d.Displacement(new Vector3d(300, 100, 0)));
          ProjectOnTo_11967(dstDb, new Vector3d(0.2, 0, 0.5), Matrix3d.Displacement(new Vector3d(400, 100, 0)));
          ProjectOnTo_11967(dstDb, new Vector3d(0.2, 0.3, 0.5), Matrix3d.Displacement(new Vector3d(500, 100, 0)));
          SaveAs(dstDb, string.Format("ProjectOnTo_11967_"));
        }
        sFile = GetFileForRead("ProjectOnToSolid.dwg");
        using (Database dstDb = CreateDatabase(false, false))
        {
          dstDb.ReadDwgFile(sFile, FileOpenMode.OpenForReadAndAllShare, false, "");
          ProjectOnToSolid_11967(dstDb, Vector3d.ZAxis, Matrix3d.Displacement(new Vector3d(150, 50, 0)));
          ProjectOnToSolid_11967(dstDb, new Vector3d(0, 0.5, 0.5), Matrix3d.Displacement(new Vector3d(300, 100, 0)));
          ProjectOnToSolid_11967(dstDb, new Vector3d(0.2, 0, 0.5), Matrix3d.Displacement(new Vector3d(400, 100, 0)));
          ProjectOnToSolid_11967(dstDb, new Vector3d(0.2, 0.3, 0.5), Matrix3d.Displacement(new Vector3d(500, 100, 0)));
          SaveAs(dstDb, string.Format("ProjectOnToSolid_11967_"));
        }
      }
    }

    /// <summary>
    /// Unlike ProjectOnTo_11967, this treats solids like any other entity. A Ray or Xline is the
    /// input expected to raise eInvalidInput, and any other failure must carry
    /// eGeneralModelingFailure, which leaves that call's transaction uncommitted.
    /// </summary>
    private void ProjectOnTo_14533(Database database, Surface plSurf, Handle entHandle, Vector3d projDirection, Matrix3d matTr)
    {
      ObjectId objId;
      using (Transaction tr = database.TransactionManager.StartTransaction())
      using (BlockTableRecord blockTableRecord = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
      {
        if (database.TryGetObjectId(entHandle, out objId))
        {
          Entity ent = (Entity)tr.GetObject(objId, OpenMode.ForRead);
          if (ent is Ray || ent is Xline)
          {
            try
            {
              plSurf.ProjectOnToSurface(ent, projDirection);
            }
            catch (Exception ex)
            {
              Assert(ex.Message == "eInvalidInput");
            }
            return;
          }
          try
          {
            DBObjectCollection entitySet = plSurf.ProjectOnToSurface(ent, projDirection);
            foreach (Entity res in entitySet)
            {
              blockTableRecord.AppendEntity(res);
              tr.AddNewlyCreatedDBObject(res, true);
              res.TransformBy(matTr);
            }
            tr.Commit();
          }
          catch (Exception ex)
          {
            Assert(ex.Message == "eGeneralModelingFailure");
          }
        }
      }
    }
  }
}
