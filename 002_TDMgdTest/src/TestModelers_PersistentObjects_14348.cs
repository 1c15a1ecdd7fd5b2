/*
 * Loads a prepared drawing, cuts several of its surfaces either with another surface or with a
 * fixed plane, and saves the result. Each case runs the same steps: fetch objects by handle, call
 * SliceBySurface or SliceByPlane, assert which result parts exist, append those parts to the
 * current space, color them, shift them by a per-case offset, and print their handles, perimeters
 * and extents. A case whose handle is not found is skipped without error. The surface pass runs
 * before the plane pass, and the plane pass reuses several of the same handles, so it sees those
 * objects as the earlier calls left them. All slicing depends on a modeler check, but the
 * transaction commit and the final save run either way.
 */
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Surface = Teigha.DatabaseServices.Surface;
using Teigha.Runtime;


using TD_Db = Teigha.DatabaseServices;
using TD_Ge = Teigha.Geometry;

namespace TD_MgdTest
{
  internal partial class TestModelers : TestCore
  {
    /// <summary>
    /// Measurements for SliceBy surface and plane
    /// </summary>
    void SliceBy_14348_Test()
    {
      // The handles used below belong to objects stored in this particular file, so a different
      // file would leave the lookups unmatched or pointing at other objects.
      string filename = GetFileForRead("45254-SliceX-surfaces-problems_resave.dwg");
      // The using block disposes the database only after the save at the end, so SaveAs must stay
      // inside it.
      using (Database db = TestCore.CreateDatabase())
      {
        // The drawing is opened for read with all sharing allowed. The new parts and edits stay in
        // this in-memory database and are written out through SaveAs below.
        db.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, false, "");
        // One transaction wraps every slice, so all appended parts, colors and moves are committed
        // together at the end. Objects fetched through tr.GetObject are tied to this transaction.
        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          // The current space record is opened for write because every result part is appended to
          // it. The finally block disposes it, and that happens before Commit.
          BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
          // If anything inside throws, finally still disposes the record, but Commit is skipped
          // because the exception leaves the using block first.
          try
          {
            // Without this modeler the whole body is skipped, yet the transaction still commits
            // and the unchanged drawing is still saved.
            if (TestAux.CheckSpaModeler())
            {
              // tmpObj is the out target of every handle lookup and each TryGetObjectId overwrites
              // it. Its value is only meaningful inside the block that follows a successful
              // lookup.
              ObjectId tmpObj = ObjectId.Null;

              #region SliceBy surface

              // In the first group, the surface at handle 248 is the receiver, and each surface
              // looked up inside cuts it in turn. A missing inner handle skips only that case.
              if (db.TryGetObjectId(new Handle(248), out tmpObj))
              {
                // The using block disposes this receiver when the group ends, after all four
                // slices made with it.
                using (Surface srfcPlane = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite))
                {
                  // The tool surface is looked up by handle 252; tmpObj now holds that id instead
                  // of the receiver's.
                  if (db.TryGetObjectId(new Handle(252), out tmpObj))
                  {
                    // The cutting surface is also opened for write and is disposed explicitly at
                    // the end of the case.
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    // SliceBySurface returns a result holding two parts, NewSurface and
                    // NegativeHalfSurface. This case expects the cut to produce both.
                    SurfaceSliceResults res = srfcPlane.SliceBySurface(srfcShape);
                    // The append and print steps below use both parts without further checks, so
                    // both are required here.
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    // Both parts of this case are shifted by x 10 and y 170, so a point at (0, 0,
                    // 0) ends at (10, 170, 0). Each case uses a different y so the results can be
                    // told apart in the saved drawing.
                    Vector3d vec = new Vector3d(10, 170, 0);

                    // AppendEntity gives the part an ObjectId and a handle in the current space,
                    // and AddNewlyCreatedDBObject then registers it with the transaction. The part
                    // must be appended before its handle can be printed.
                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    // In this group, color index 3 marks positive parts and 4 marks negative
                    // parts.
                    res.NewSurface.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    // The move comes after the perimeter is printed and before the extents are
                    // read, so the printed extents are those of the shifted part.
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    // The negative part goes through the same append, register, color, print and
                    // move sequence as the positive part.
                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));


                    // Both parts have already been moved, so each extent is offset by vec from
                    // where the slice produced it. For example, a minimum point of (0, 0, 0)
                    // prints as (10, 170, 0).
                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());

                    // Only the tool surface is disposed here; the receiver stays open for the next
                    // case.
                    srfcShape.Dispose();
                  }
                  // Same steps as the case above, with the tool at handle 1967 and a y offset of
                  // 300.
                  if (db.TryGetObjectId(new Handle(1967), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    SurfaceSliceResults res = srfcPlane.SliceBySurface(srfcShape);
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    Vector3d vec = new Vector3d(10, 300, 0);

                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    res.NewSurface.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());

                    srfcShape.Dispose();
                  }
                  // Same steps with the tool at handle 251 and a y offset of 420.
                  if (db.TryGetObjectId(new Handle(251), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    SurfaceSliceResults res = srfcPlane.SliceBySurface(srfcShape);
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    Vector3d vec = new Vector3d(10, 420, 0);

                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    res.NewSurface.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());

                    srfcShape.Dispose();
                  }
                  // Same steps with the tool at handle 1910 and a y offset of 540.
                  if (db.TryGetObjectId(new Handle(1910), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    SurfaceSliceResults res = srfcPlane.SliceBySurface(srfcShape);
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    Vector3d vec = new Vector3d(10, 540, 0);

                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    res.NewSurface.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());

                    srfcShape.Dispose();
                  }
                }
              }
              // In the second group, the surface at handle 260 is cut by the surface at handle 257
              // using the same steps. The parts are colored 5 and 6 instead of 3 and 4.
              if (db.TryGetObjectId(new Handle(260), out tmpObj))
              {
                using (Surface srfcPlane = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite))
                {
                  if (db.TryGetObjectId(new Handle(257), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    // The receiver and tool roles match the first group: the object fetched first
                    // is the one whose SliceBySurface is called.
                    SurfaceSliceResults res = srfcPlane.SliceBySurface(srfcShape);
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    // This y offset of 170 is the same as in the first case of the first group;
                    // only the colors differ.
                    Vector3d vec = new Vector3d(10, 170, 0);

                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    res.NewSurface.ColorIndex = 5;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 6;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());

                    srfcShape.Dispose();
                  }
                }
              }
              // The third group reverses the roles: each surface looked up inside is the receiver,
              // and the surface at handle 242 is passed in as the cutting tool.
              if (db.TryGetObjectId(new Handle(242), out tmpObj))
              {
                using (Surface srfcPlane = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite))
                {
                  if (db.TryGetObjectId(new Handle(254), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    // The perimeter of the uncut stored surface is printed first so it can be
                    // compared with the parts printed below.
                    WriteLine("Perimeter of sliced surface = {0}", srfcShape.Perimeter);
                    // The slice runs on a clone rather than on the stored object. The clone is not
                    // in the database until it is appended below.
                    Surface srfcShapeCloned = srfcShape.Clone() as Surface;

                    // The surface at handle 242 is passed to the clone's SliceBySurface.
                    SurfaceSliceResults res = srfcShapeCloned.SliceBySurface(srfcPlane);
                    // This case expects no NewSurface, only a NegativeHalfSurface. That is why the
                    // clone itself is appended and reported under the positive-part label below.
                    Assert(res.NewSurface == null);
                    Assert(res.NegativeHalfSurface != null);

                    Vector3d vec = new Vector3d(10, -170, 0);

                    // Appending the clone creates a new object with its own handle, separate from
                    // the stored surface at handle 254.
                    ObjectId newObjID = btr.AppendEntity(srfcShapeCloned);
                    tr.AddNewlyCreatedDBObject(srfcShapeCloned, true);
                    srfcShapeCloned.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", srfcShapeCloned.Perimeter);
                    srfcShapeCloned.TransformBy(Matrix3d.Displacement(vec));

                    // The clone's extents are taken right after its move and before the negative
                    // part is appended; both extents are printed together further down.
                    Extents3d extPosPart = srfcShapeCloned.GeometricExtents;

                    // The negative part follows the same append, register, color, print and move
                    // sequence as the clone.
                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    // This extent is also read after the move, so both printed extents carry the
                    // -170 y offset.
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;

                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());


                    srfcShape.Dispose();
                  }
                  // The remaining cases in this group call SliceBySurface directly on the stored
                  // surface, without a clone, and expect both parts.
                  if (db.TryGetObjectId(new Handle(2132), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    // The stored surface at handle 2132 is the receiver, with the surface at
                    // handle 242 as the tool. The offset moves its parts to y -220.
                    SurfaceSliceResults res = srfcShape.SliceBySurface(srfcPlane);
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    Vector3d vec = new Vector3d(10, -220, 0);

                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    res.NewSurface.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());


                    srfcShape.Dispose();
                  }
                  // Same steps for the stored surface at handle 245, with a y offset of -320.
                  if (db.TryGetObjectId(new Handle(245), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    SurfaceSliceResults res = srfcShape.SliceBySurface(srfcPlane);
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    Vector3d vec = new Vector3d(10, -320, 0);

                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    res.NewSurface.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());


                    srfcShape.Dispose();
                  }
                  // Same steps for the stored surface at handle 2131, with a y offset of -420.
                  if (db.TryGetObjectId(new Handle(2131), out tmpObj))
                  {
                    Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                    SurfaceSliceResults res = srfcShape.SliceBySurface(srfcPlane);
                    Assert(res.NewSurface != null);
                    Assert(res.NegativeHalfSurface != null);

                    Vector3d vec = new Vector3d(10, -420, 0);

                    ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                    tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                    res.NewSurface.ColorIndex = 3;
                    WriteLine("Handle positive part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                    res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                    newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                    tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                    res.NegativeHalfSurface.ColorIndex = 4;
                    WriteLine("Handle negative part = {0}", newObjID.Handle);
                    WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                    res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                    Extents3d extPosPart = res.NewSurface.GeometricExtents;
                    Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                    WriteLine("extPosPart = {0}", extPosPart.ToString());
                    WriteLine("extNegPart = {0}", extNegPart.ToString());


                    srfcShape.Dispose();
                  }
                }
              }
              #endregion SliceBy surface

              #region SliceBy plane

              // The normal is the z axis and the point has z 0, so this is the plane z = 0. The
              // point's x and y only set the plane origin, not which points lie in it. Every plane
              // case below uses this same plane.
              Plane plane = new Plane(new Point3d(555, -109, 0), Vector3d.ZAxis);

              // Handle 257 served as a cutting tool in the second group and is now the receiver.
              // Each plane case works on whatever state the earlier surface cases left its object
              // in.
              if (db.TryGetObjectId(new Handle(257), out tmpObj))
              {
                Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                // SliceByPlane returns the same kind of two-part result as SliceBySurface, and
                // both parts are expected here.
                SurfaceSliceResults res = srfcShape.SliceByPlane(plane);
                Assert(res.NewSurface != null);
                Assert(res.NegativeHalfSurface != null);

                // Plane results are colored 5 and 6. This case shifts them by y -170, and the
                // later cases use 270, 320, 420 and 520.
                Vector3d vec = new Vector3d(10, -170, 0);

                ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                res.NewSurface.ColorIndex = 5;
                WriteLine("Handle positive part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                res.NegativeHalfSurface.ColorIndex = 6;
                WriteLine("Handle negative part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                Extents3d extPosPart = res.NewSurface.GeometricExtents;
                Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                WriteLine("extPosPart = {0}", extPosPart.ToString());
                WriteLine("extNegPart = {0}", extNegPart.ToString());

                srfcShape.Dispose();
              }
              // Handle 254 is again cut through a clone.
              if (db.TryGetObjectId(new Handle(254), out tmpObj))
              {
                Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                // The perimeter is printed before cloning, as in the matching surface case, so the
                // values can be compared.
                WriteLine("Perimeter of sliced surface = {0}", srfcShape.Perimeter);
                Surface srfcShapeCloned = srfcShape.Clone() as Surface;

                // As with the surface cut of this object, only NegativeHalfSurface is expected, so
                // the clone is appended as the positive part.
                SurfaceSliceResults res = srfcShapeCloned.SliceByPlane(plane);
                Assert(res.NewSurface == null);
                Assert(res.NegativeHalfSurface != null);

                Vector3d vec = new Vector3d(10, 270, 0);

                // The clone becomes a new object with its own handle, distinct from both the
                // stored surface and the clone appended in the surface pass.
                ObjectId newObjID = btr.AppendEntity(srfcShapeCloned);
                tr.AddNewlyCreatedDBObject(srfcShapeCloned, true);
                srfcShapeCloned.ColorIndex = 5;
                WriteLine("Handle positive part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", srfcShapeCloned.Perimeter);
                srfcShapeCloned.TransformBy(Matrix3d.Displacement(vec));

                // The clone's extents are read after its move and before the negative part is
                // handled.
                Extents3d extPosPart = srfcShapeCloned.GeometricExtents;

                newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                res.NegativeHalfSurface.ColorIndex = 6;
                WriteLine("Handle negative part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;

                WriteLine("extPosPart = {0}", extPosPart.ToString());
                WriteLine("extNegPart = {0}", extNegPart.ToString());


                // The stored surface is disposed, while the clone and the negative part remain
                // registered with the transaction.
                srfcShape.Dispose();
              }
              // The remaining plane cases cut the stored surfaces at handles 2132, 245 and 2131
              // directly and expect both parts. Their y offsets are 320, 420 and 520.
              if (db.TryGetObjectId(new Handle(2132), out tmpObj))
              {
                Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                SurfaceSliceResults res = srfcShape.SliceByPlane(plane);
                Assert(res.NewSurface != null);
                Assert(res.NegativeHalfSurface != null);

                Vector3d vec = new Vector3d(10, 320, 0);

                ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                res.NewSurface.ColorIndex = 5;
                WriteLine("Handle positive part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                res.NegativeHalfSurface.ColorIndex = 6;
                WriteLine("Handle negative part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                Extents3d extPosPart = res.NewSurface.GeometricExtents;
                Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                WriteLine("extPosPart = {0}", extPosPart.ToString());
                WriteLine("extNegPart = {0}", extNegPart.ToString());


                srfcShape.Dispose();
              }
              // Same steps for the stored surface at handle 245, with a y offset of 420.
              if (db.TryGetObjectId(new Handle(245), out tmpObj))
              {
                Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                SurfaceSliceResults res = srfcShape.SliceByPlane(plane);
                Assert(res.NewSurface != null);
                Assert(res.NegativeHalfSurface != null);

                Vector3d vec = new Vector3d(10, 420, 0);

                ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                res.NewSurface.ColorIndex = 5;
                WriteLine("Handle positive part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                res.NegativeHalfSurface.ColorIndex = 6;
                WriteLine("Handle negative part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                Extents3d extPosPart = res.NewSurface.GeometricExtents;
                Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                WriteLine("extPosPart = {0}", extPosPart.ToString());
                WriteLine("extNegPart = {0}", extNegPart.ToString());


                srfcShape.Dispose();
              }
              // Same steps for the stored surface at handle 2131, with a y offset of 520.
              if (db.TryGetObjectId(new Handle(2131), out tmpObj))
              {
                Surface srfcShape = (Surface)tr.GetObject(tmpObj, OpenMode.ForWrite);

                SurfaceSliceResults res = srfcShape.SliceByPlane(plane);
                Assert(res.NewSurface != null);
                Assert(res.NegativeHalfSurface != null);

                Vector3d vec = new Vector3d(10, 520, 0);

                ObjectId newObjID = btr.AppendEntity(res.NewSurface);
                tr.AddNewlyCreatedDBObject(res.NewSurface, true);
                res.NewSurface.ColorIndex = 5;
                WriteLine("Handle positive part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NewSurface.Perimeter);
                res.NewSurface.TransformBy(Matrix3d.Displacement(vec));

                newObjID = btr.AppendEntity(res.NegativeHalfSurface);
                tr.AddNewlyCreatedDBObject(res.NegativeHalfSurface, true);
                res.NegativeHalfSurface.ColorIndex = 6;
                WriteLine("Handle negative part = {0}", newObjID.Handle);
                WriteLine("Perimeter = {0}", res.NegativeHalfSurface.Perimeter);
                res.NegativeHalfSurface.TransformBy(Matrix3d.Displacement(vec));

                Extents3d extPosPart = res.NewSurface.GeometricExtents;
                Extents3d extNegPart = res.NegativeHalfSurface.GeometricExtents;
                WriteLine("extPosPart = {0}", extPosPart.ToString());
                WriteLine("extNegPart = {0}", extNegPart.ToString());


                // The receiver is disposed here; its result parts were already registered with the
                // transaction above.
                srfcShape.Dispose();
              }
              #endregion SliceBy plane
            }
          }
          finally
          {
            // This runs whether or not the body threw, and disposes the record after all parts
            // were appended and before Commit.
            btr.Dispose();
          }
          // Reached only when nothing in the try block threw; it commits every appended part,
          // color and move in one step.
          tr.Commit();
        }
        // The database is saved through the SaveAs helper with this name prefix, after the
        // transaction is disposed and before the database is.
        SaveAs(db, string.Format("SliceByPlane_14348_"));
      }
    }
  }
}
