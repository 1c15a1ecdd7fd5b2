/*
 * Builds a drawing full of 2D polylines, saves it, then reopens the saved file and reshapes some
 * of those polylines. The first transaction adds nine polylines from collectionForPolyline, three
 * more through createBlockPoly2d, and one assembled vertex by vertex, then commits. The database
 * is saved to the output directory and disposed. The file is then read into a fresh database, and
 * model-space Polyline2d entities are edited by their order of appearance. That database is saved
 * under another name, and the first file is deleted when TestAux.isDeleteSaveFiles is set.
 */
using System;
using System.IO;
using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using DrawOrderTable = Teigha.DatabaseServices.DrawOrderTable;
using TD_MgdTest;
namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    private void Polyline2dTest()
    {
      Database db = CreateDatabase(true, true);

      TransactionManager tm = db.TransactionManager;
      using (Transaction trx = tm.StartTransaction())
      {
        BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);

        try
        {
          // Twelve zeros, shared as the last constructor argument by all nine polylines built in
          // the loop.
          DoubleCollection doubles = new DoubleCollection();
          for (int i = 0; i < 12; ++i)
          {
            doubles.Add(0.0);
          }

          for (int typeInt = 0; typeInt < 9; ++typeInt)
          {
            Point3dCollection col = collectionForPolyline(typeInt);
            // Only the first polyline (typeInt 0) is closed, and the Assert below checks that
            // Closed reports the value passed in.
            bool isClosed = typeInt == 0;
            Polyline2d poly;
            // Values 0 to 3 are cast straight to Poly2dType, so typeInt 2 becomes (Poly2dType)2.
            // Values 4 to 8 fall back to SimplePoly, so their point sets are still built as simple
            // polylines.
            if (typeInt < 4)//Poly2dType
              poly = new Polyline2d((Poly2dType)typeInt, col, 0.0, isClosed, 0.0, 0.0, doubles);
            else
              poly = new Polyline2d(Poly2dType.SimplePoly, col, 0.0, isClosed, 0.0, 0.0, doubles);

            Assert(poly != null);

            Assert(poly.Closed == isClosed);
            WriteLine("Polyline2d.Area = {0}", poly.Area);

            btr.AppendEntity(poly);
            tm.AddNewlyCreatedDBObject(poly, true);

            // The polyline is disposed only after it is appended and handed to the transaction.
            poly.Dispose();
          }

          Point3dCollection points = new Point3dCollection(new Point3d[] { new Point3d(0, 0, 0), new Point3d(10, 10, 0), new Point3d(20, 0, 0) });
          createBlockPoly2d(btr, 120, points, 3);

          // The same collection is extended in place, so the three createBlockPoly2d calls get 3,
          // 4 and 5 points, matching their last argument.
          points.Add(new Point3d(30, 10, 0));
          createBlockPoly2d(btr, 150, points, 4);

          points.Add(new Point3d(40, 0, 0));
          createBlockPoly2d(btr, 190, points, 5);

          using (Polyline2d polyline = new Polyline2d())
          {
            // The polyline joins the block and the transaction before any vertex call, so the
            // insert and append calls below act on an entity already in the database.
            btr.AppendEntity(polyline);
            tm.AddNewlyCreatedDBObject(polyline, true);
            Point3d pt0 = new Point3d(2, -3, 1);

            //inserting Vertex2d's into Polyline2d's
            Vertex2d vertex0 = new Vertex2d();
            Vertex2d vertex1 = new Vertex2d(new Point3d(2, 2, 0), 2.0, 1.0, 3.0, 1.0);
            Vertex2d vertex2 = new Vertex2d(new Point3d(3, 8, 0), 2.0, 1.0, 3.0, 1.0);
            Vertex2d vertex3 = new Vertex2d(new Point3d(4, 10, 1), 2.0, 1.0, 3.0, 1.0);
            Vertex2d vertex4 = new Vertex2d(new Point3d(6, 14, 2), 2.0, 1.0, 3.0, 1.0);

            polyline.InsertVertexAt(new ObjectId()/*first vertex*/, vertex0);

            polyline.AppendVertex(vertex1);//append vertex to polyline
            polyline.AppendVertex(vertex2);//append vertex to polyline
            // Unlike the two AppendVertex calls above, this one takes the non-database route for
            // vertex3.
            polyline.NonDBAppendVertex(vertex3);//append non-db vertex to polyline
            polyline.VertexPosition(vertex2);//position of vertex2 in polyline as Point3d object

            // vertex0 is edited through the same object after insertion, giving it a new position
            // and widths 0 to 1.
            vertex0.Position = pt0;
            vertex0.StartWidth = 0;
            vertex0.EndWidth = 1;
            pt0 = new Point3d(pt0.X + 6, pt0.Y + 1, pt0.Z);

            polyline.Closed = false;//true "closes" polyline: last vertex and first is connected by line
            WriteLine("polyline.Closed = {0}", polyline.Closed);
            Vector3d norm = polyline.Normal;

            // The normal is switched to the Y axis after the vertices are in place, before the
            // other whole-polyline settings.
            polyline.Normal = new Vector3d(0.0, 1.0, 0.0);
            polyline.Thickness = 2.0;
            polyline.DefaultEndWidth = 2.0;
            polyline.DefaultStartWidth = 2.0;
            polyline.Elevation = 2.0;
            WriteLine("polyline.PolyType = {0}", polyline.PolyType.ToString());
            WriteLine("polyline.Thickness = {0}", polyline.Thickness.ToString());
            WriteLine("polyline.DefaultEndWidth = {0}", polyline.DefaultEndWidth.ToString());
            WriteLine("polyline.DefaultStartWidth = {0}", polyline.DefaultStartWidth.ToString());
            WriteLine("polyline.Elevation = {0}", polyline.Elevation.ToString());

            WriteLine("polyline.VertexPosition = {0}", polyline.VertexPosition(vertex2).ToString());
            bool bLinOn = polyline.LinetypeGenerationOn;
            // Linetype generation is flipped from whatever the polyline reported, so the saved
            // file differs from the default.
            polyline.LinetypeGenerationOn = !bLinOn;
            WriteLine("Polyline2d.Area = {0}", polyline.Area);

            vertex0.Dispose(); vertex1.Dispose(); vertex2.Dispose();
            vertex3.Dispose(); vertex4.Dispose();
          }
        }
        finally
        {
          // The record is disposed even if an Assert throws. The commit below runs only when the
          // whole block succeeded.
          if (btr != null)
            btr.Dispose();
        }

        trx.Commit();
      }

      string full_name = TestAux.OutputDirectory + "Polyline2d_test" + ".dwg";
      // save the drawing
      db.SaveAs(full_name, DwgVersion.Current);
      db.Dispose();
      //open saved file for editing
      if (File.Exists(full_name))
      {
        Database database = CreateDatabase(false, false);
        // The file is opened with read-write sharing, code-page conversion allowed and an empty
        // password.
        database.ReadDwgFile(full_name, FileShare.ReadWrite, true, "");
        tm = database.TransactionManager;
        using (Transaction trx = tm.StartTransaction())
        {
          using (BlockTable acBlkTbl = (BlockTable)tm.GetObject(database.BlockTableId,
                                           OpenMode.ForRead, false))
          {
            using (BlockTableRecord btr = (BlockTableRecord)tm.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                            OpenMode.ForWrite, false))
            {
              // count numbers Polyline2d entities in model-space iteration order. Counts 0 to 3
              // are skipped, and counts 4 to 8 each get one edit. For example, the fifth polyline
              // found (count 4) prints its length and width, then gets a quadratic spline fit with
              // 2 as the second argument.
              int count = 0;

              foreach (ObjectId id in btr)
              {
                using (Entity ent = (Entity)tm.GetObject(id, OpenMode.ForWrite))
                {
                  if (ent is Polyline2d)
                  {
                    if (count > 3)
                    {
                      Polyline2d poly2d = (Polyline2d)ent;

                      switch (count)
                      {
                        case 4:
                          WriteLine("polyline.Length = {0}", poly2d.Length);
                          WriteLine("polyline.ConstantWidth = {0}", poly2d.ConstantWidth);
                          poly2d.SplineFit(Poly2dType.QuadSplinePoly, 2);
                          break;
                        case 5:
                          poly2d.ConvertToPolyType(Poly2dType.CubicSplinePoly);
                          break;
                        case 6:
                          poly2d.SplineFit();
                          break;
                        case 7:
                          poly2d.CurveFit();
                          break;
                        case 8:
                          poly2d.Straighten();
                          break;
                      }

                      // Leaving the loop at count 8 skips the increment and leaves every later
                      // entity untouched.
                      if (count >= 8)
                        break;
                    }
                    ++count;
                  }
                }
              }
            }
          }

          trx.Commit();
        }
        // The edited database is saved under a second name, so the file read above is not
        // overwritten.
        SaveAs(database, string.Format("Polyline2d_test_"));
      }

      // Only the first saved file is removed here.
      if (TestAux.isDeleteSaveFiles)
        File.Delete(full_name);
    }
  }
}
