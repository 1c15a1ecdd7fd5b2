/*
 * Runs face-extrusion-along-path checks against solids loaded from ExtrudeFacesAlongPath.dwg, and
 * only when TestAux.CheckSpaModeler() returns true. Each test reads the drawing into a fresh
 * database and opens two solids and several curves by fixed handle inside one transaction. It
 * passes each solid/curve pair to Solid3d_ExtrudeFacesAlongPath_SubentTest with an integer, a
 * displacement matrix and, in some calls, an error-code string. The transaction is committed once
 * after all calls, and the database is then saved under a name built from the test's number.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace TD_MgdTest
{
  partial class TestModelers : TestCore
  {
    /// <summary>
    /// Covers every solid/curve pairing in the drawing: solid 0xBC with curves 0xCB and 0xDB, and
    /// solid 0xDC with curves 0xCB, 0xF1, 0x10C and 0x115. Each lookup is independent, so a handle
    /// absent from the file skips only its own block and the other blocks still run.
    /// </summary>
    private void Solid3d_ExtrudeFacesAlongPath_12972_Test()
    {
      string sFileIn;
      ObjectId objId;
      // When this check fails, nothing is read, run or saved, and the test returns without output.
      if (TestAux.CheckSpaModeler())
      {
        // 3D solids
        sFileIn = GetFileForRead("ExtrudeFacesAlongPath.dwg");
        // The database starts empty and is filled by ReadDwgFile. The using block disposes it
        // after SaveAs, so the save has to stay inside this block.
        using (Database localDb = CreateDatabase(false, false))
        {
          localDb.ReadDwgFile(sFileIn, FileOpenMode.OpenForReadAndAllShare, false, "");
          // One transaction spans every call, so the objects opened here stay open until the
          // Commit below. Each helper call receives the same opened objects as the calls before
          // it.
          using (Transaction trans = localDb.TransactionManager.StartTransaction())
          {
            if (localDb.TryGetObjectId(new Handle(0xBC), out objId)) 
            {
              // Opened for write and passed unchanged to every helper call in this block; the cast
              // throws if the handle names something other than a Solid3d.
              Solid3d solid3d = (Solid3d)trans.GetObject(objId, OpenMode.ForWrite);
              if (localDb.TryGetObjectId(new Handle(0xCB), out objId))
              {
                WriteLine("   first element");
                // Curve 0xCB is opened again later for the second solid, held in a separate
                // variable.
                Curve pathEnts1 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                // Each call gets its own displacement built from a vector. For example, (30, 10,
                // 0) shifts by 30 along X and 10 along Y, and the Y value steps by 10 from one
                // call to the next.
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 3, pathEnts1, Matrix3d.Displacement(new Vector3d(30, 0, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 4, pathEnts1, Matrix3d.Displacement(new Vector3d(30, 10, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 5, pathEnts1, Matrix3d.Displacement(new Vector3d(30, 20, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts1, Matrix3d.Displacement(new Vector3d(30, 30, 0)));
              }
              if (localDb.TryGetObjectId(new Handle(0xDB), out objId))
              {
                WriteLine("   second element");
                Curve pathEnts2 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                // Unlike the four calls after it, this call passes a trailing string naming a
                // modeling error code, eGeneralModelingFailure. Calls without the string use the
                // helper's default for that parameter.
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 1, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 0, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 3, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 0, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 4, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 10, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 5, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 20, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 30, 0)));
                // A different helper, Solid3d_ExtrudeFacesAlongPath, runs last with the integer 10
                // and the same solid and curve.
                Solid3d_ExtrudeFacesAlongPath(solid3d, localDb, 10, pathEnts2, Matrix3d.Displacement(new Vector3d(30, 0, 0)));
              }
            }
            // The lookups for the second solid reuse objId, overwriting the id from the first
            // block. Each id is used right after its own lookup, before it is overwritten.
            if (localDb.TryGetObjectId(new Handle(0xDC), out objId))
            {
              Solid3d solid3d = (Solid3d)trans.GetObject(objId, OpenMode.ForWrite);
              if (localDb.TryGetObjectId(new Handle(0xCB), out objId))
              {
                WriteLine("   third element");
                Curve pathEnts1 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                // For this solid the integers 1 to 3 carry error-code strings (eInvalidInput for
                // 1, eGeneralModelingFailure for 2 and 3), while 4 to 7 pass none.
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 1, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 0, 0)), "eInvalidInput");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 2, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 0, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 3, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 0, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 4, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 0, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 5, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 10, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 20, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 7, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 30, 0)));
                Solid3d_ExtrudeFacesAlongPath(solid3d, localDb, 10, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 0, 0)));
              }
              if (localDb.TryGetObjectId(new Handle(0xF1), out objId))
              {
                WriteLine("   fourth element");
                Curve pathEnts2 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 1, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 0, 0)), "eInvalidInput");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 2, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 0, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 3, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 0, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 4, pathEnts2, Matrix3d.Displacement(new Vector3d(50, 0, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 5, pathEnts2, Matrix3d.Displacement(new Vector3d(50, 10, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts2, Matrix3d.Displacement(new Vector3d(50, 20, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 7, pathEnts2, Matrix3d.Displacement(new Vector3d(50, 30, 0)));
                Solid3d_ExtrudeFacesAlongPath(solid3d, localDb, 10, pathEnts2, Matrix3d.Displacement(new Vector3d(30, 0, 0)));
              }
              if (localDb.TryGetObjectId(new Handle(0x10C), out objId))
              {
                WriteLine("   fifth element");
                Curve pathEnts2 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                // With curve 0x10C only the integer 1 carries an error string; 2 to 7 pass none,
                // and the displacement's Y steps from -30 to 30 in tens.
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 1, pathEnts2, Matrix3d.Displacement(new Vector3d(60, -30, 0)), "eInvalidInput");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 2, pathEnts2, Matrix3d.Displacement(new Vector3d(60, -20, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 3, pathEnts2, Matrix3d.Displacement(new Vector3d(60, -10, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 4, pathEnts2, Matrix3d.Displacement(new Vector3d(60, 0, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 5, pathEnts2, Matrix3d.Displacement(new Vector3d(60, 10, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts2, Matrix3d.Displacement(new Vector3d(60, 20, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 7, pathEnts2, Matrix3d.Displacement(new Vector3d(60, 30, 0)));
                Solid3d_ExtrudeFacesAlongPath(solid3d, localDb, 10, pathEnts2, Matrix3d.Displacement(new Vector3d(60, 0, 0)));
              }
              if (localDb.TryGetObjectId(new Handle(0x115), out objId))
              {
                WriteLine("   sixth element");
                Curve pathEnts2 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 1, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 0, 0)), "eInvalidInput");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 2, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 0, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 3, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 0, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 4, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 0, 0)));
                // With curve 0x115, the integers 5 and 7 also carry eGeneralModelingFailure,
                // alongside 2 and 3.
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 5, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 10, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 20, 0)));
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 7, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 30, 0)), "eGeneralModelingFailure");
                Solid3d_ExtrudeFacesAlongPath(solid3d, localDb, 10, pathEnts2, Matrix3d.Displacement(new Vector3d(70, 0, 0)));
              }
            }
            // This single Commit keeps the changes made through every call. If an exception
            // escapes before this line, the using block disposes the transaction uncommitted and
            // SaveAs is never reached.
            trans.Commit();
          }
          // string.Format with a lone literal returns that literal, which SaveAs receives as its
          // name argument once the transaction has been disposed.
          SaveAs(localDb, string.Format("Solid3d_ExtrudeFacesAlongPath_12972_"));
        }
      }
    }

    /// <summary>
    /// Repeats four of the 12972 calls with the same integers and displacements: 3 with curve 0xCB
    /// and 6 with 0xDB for solid 0xBC, then 4 with 0xCB and 6 with 0xF1 for solid 0xDC. Curves
    /// 0x10C and 0x115 and the helper Solid3d_ExtrudeFacesAlongPath are not used here.
    /// </summary>
    private void Solid3d_ExtrudeFacesAlongPath_13044_Test()
    {
      string sFileIn;
      ObjectId objId;
      if (TestAux.CheckSpaModeler())
      {
        // 3D solids
        sFileIn = GetFileForRead("ExtrudeFacesAlongPath.dwg");
        using (Database localDb = CreateDatabase(false, false))
        {
          localDb.ReadDwgFile(sFileIn, FileOpenMode.OpenForReadAndAllShare, false, "");
          using (Transaction trans = localDb.TransactionManager.StartTransaction())
          {
            if (localDb.TryGetObjectId(new Handle(0xBC), out objId))
            {
              Solid3d solid3d = (Solid3d)trans.GetObject(objId, OpenMode.ForWrite);
              if (localDb.TryGetObjectId(new Handle(0xCB), out objId))
              {
                WriteLine("   first element");
                Curve pathEnts1 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 3, pathEnts1, Matrix3d.Displacement(new Vector3d(30, 0, 0)));
              }
              if (localDb.TryGetObjectId(new Handle(0xDB), out objId))
              {
                WriteLine("   second element");
                Curve pathEnts2 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts2, Matrix3d.Displacement(new Vector3d(40, 30, 0)));
              }
            }
            if (localDb.TryGetObjectId(new Handle(0xDC), out objId))
            {
              Solid3d solid3d = (Solid3d)trans.GetObject(objId, OpenMode.ForWrite);
              if (localDb.TryGetObjectId(new Handle(0xCB), out objId))
              {
                WriteLine("   third element");
                Curve pathEnts1 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 4, pathEnts1, Matrix3d.Displacement(new Vector3d(40, 0, 0)));
              }
              if (localDb.TryGetObjectId(new Handle(0xF1), out objId))
              {
                WriteLine("   fourth element");
                Curve pathEnts2 = (Curve)trans.GetObject(objId, OpenMode.ForWrite);
                Solid3d_ExtrudeFacesAlongPath_SubentTest(solid3d, localDb, 6, pathEnts2, Matrix3d.Displacement(new Vector3d(50, 20, 0)));
              }
            }
            // The commit and save follow the 12972 test and differ only in the saved name.
            trans.Commit();
          }
          SaveAs(localDb, string.Format("Solid3d_ExtrudeFacesAlongPath_13044_"));
        }
      }
    }
  }
}
