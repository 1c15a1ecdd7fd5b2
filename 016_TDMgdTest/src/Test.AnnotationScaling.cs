/*
 * Exercises Teigha database and geometry APIs as test methods of the partial Test class. The
 * methods cover named-object dictionary operations, annotation scale creation and selection, and
 * annotative block references in a loaded drawing, as well as line segment, arc, line, ray and
 * plane geometry. Database tests create or read a database, make their changes inside a
 * transaction and commit it, and the dictionary test then saves the result to a file. Checks go
 * through Assert, and output goes through WriteLine and PrintAllProps. Many geometry calls discard
 * their return values, so those lines only exercise the calls.
 */
using Teigha.Geometry;
using Teigha.DatabaseServices;
using System;
using System.IO;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    #region Database Dictionaries Tests
    /// <summary>
    /// Builds a new dictionary under the named objects dictionary and appends a line to the current
    /// space. It stores the line under two keys, then renames one key and removes the other, prints
    /// the remaining entries and the whole named objects dictionary, commits, and saves the
    /// database.
    /// </summary>
    private void DBDictionaryTest()
    {
      using (Database db = CreateDatabase())
      {
        TransactionManager manager = db.TransactionManager;
        using (Transaction tr = manager.StartTransaction())
        {
          // Opened for write because SetAt adds a new entry to it.
          using (DBDictionary namedObjectsDictionary = (DBDictionary)manager.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite))
          {
            using (DBDictionary ndict = new DBDictionary())
            {
              // This entry is not connected to database.
              // So we need to add this object to database.
              namedObjectsDictionary.SetAt("SimpleNewDictionary", ndict);

              using (Line li = new Line(new Point3d(27, 0, -1), new Point3d(24, 0, 0)))
              {
                // This record is opened directly rather than through the transaction, which is why
                // it is disposed explicitly further down.
                BlockTableRecord bt = (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForWrite);
                bt.AppendEntity(li);
                manager.AddNewlyCreatedDBObject(li, true);

                // add the same entry to dictionary
                // to dictionary entry is an object that if not add to DB first or at once will return false and as result will crash.
                ndict.SetAt("ln2", li);

                // test dictionary methods
                ObjectId oId = ndict.SetAt("ln", li);
                // The same line is now stored under both "ln2" and "ln", so oId is the line's own
                // id.
                Assert(ndict.Contains(oId));
                Assert(ndict.Contains("ln"));
                Assert(ndict.Count > 0);
                // Renaming leaves the id unchanged, so GetAt("ln_new") finds the same line; the
                // name returned by NameAt is not checked.
                ndict.SetName("ln", "ln_new");
                ObjectId id = ndict.GetAt("ln_new");
                string nameFor = ndict.NameAt(id);
                // After the rename and this removal, the only entry left is "ln_new".
                ndict.Remove("ln2");
                ndict.TreatElementsAsHard = false;
                WriteLine("TreatElementsAsHard = " + ndict.TreatElementsAsHard.ToString());

                // IncludingErased gives a dictionary view that also lists erased entries; it is
                // disposed when this block ends.
                using (DBDictionary dictIn = ndict.IncludingErased)
                {
                  DBObject dbo = ndict["ln_new"];

                  // MergeStyle tests
                  var ms = ndict.MergeStyle;
                  // The previous merge style is read into ms before being replaced with Ignore.
                  ndict.MergeStyle = DuplicateRecordCloning.Ignore;

                  // Iterates the entries left after the removal and prints every property of each.
                  foreach ( DBDictionaryEntry item in ndict)
                  {
                    PrintAllProps(item);
                  }
                }
                bt.Dispose();
              }
            }

            // need to print dictionary
            PrintDictionary(namedObjectsDictionary, 0, manager);
          }

          // Committing before SaveAs matters, because a transaction disposed without Commit
          // discards its changes and the saved file would not contain them.
          tr.Commit();
        }

        SaveAs(db, "DBDictionary_test_");
      }
    }
    #endregion

    #region DatabaseProperties. Annotation Scaling Tests
    /// <summary>
    /// Creates a database, prints all of its properties and the name of its current annotation
    /// scale.
    /// </summary>
    private void DatabasePropertiesTest()
    {
      // Open non empty database.
      Database db = CreateDatabase();

      PrintAllProps(db);
      WriteLine("Current scale: " + db.Cannoscale.Name);
    }

    /// <summary>
    /// Walks the annotation scale context collection and prints the collection name, unique
    /// identifier and name of each scale.
    /// </summary>
    private void PrintAnnotationScaleList(Database db)
    {
      WriteLine("Annotation scale list:");

      foreach (ObjectContext oc in db.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES"))
      {
        WriteLine("CollectionName = " + oc.CollectionName);
        WriteLine("UniqueIdentifier = " + oc.UniqueIdentifier.ToString());
        WriteLine("Name = " + oc.Name);
      }
      WriteLine("End annotation scale list.");
    }

    /// <summary>
    /// Creates a scale named "My Scale", adds it to the annotation scale collection and looks it up
    /// again by name to make it current. It then appends a text entity, makes it annotative and
    /// asserts that the text carries the current scale's context.
    /// </summary>
    private void AnnotationTest()
    {
      using (Database db = CreateDatabase())
      {
        using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
        {
          // Print current cannoscale.
          WriteLine("Cannoscale = " + db.Cannoscale.Name);

          PrintAnnotationScaleList(db);

          // Create new annotation scale.
          Teigha.DatabaseServices.AnnotationScale newScale = new Teigha.DatabaseServices.AnnotationScale();
          // Two drawing units to one paper unit makes a 1:2 scale.
          newScale.DrawingUnits = 2.0;
          newScale.PaperUnits = 1.0;
          newScale.Name = "My Scale";
          WriteLine("AnnotationScale.DrawingUnits = {0}", newScale.DrawingUnits);
          WriteLine("AnnotationScale.PaperUnits = {0}", newScale.PaperUnits);
          WriteLine("AnnotationScale.Name = {0}", newScale.Name);

          // Add new annotation scale to the collection of annotation scales.
          db.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").AddContext(newScale);

          // Printing the list again shows the scale that was just added.
          PrintAnnotationScaleList(db);

          // Make new scale current,
          // (AnnotationScale) syntax needed for .NET cast operator.
          Teigha.DatabaseServices.AnnotationScale annotationScale = (Teigha.DatabaseServices.AnnotationScale)db.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").GetContext("My Scale");
          // The lookup just above uses the name set on the new scale, so renaming the scale means
          // changing both strings.
          db.Cannoscale = annotationScale;
          WriteLine("AnnotationScale.CollectionName = {0}", annotationScale.CollectionName);
          WriteLine("AnnotationScale.IsTemporaryScale = {0}", annotationScale.IsTemporaryScale);
          WriteLine("AnnotationScale.Scale = {0}", annotationScale.Scale);
          WriteLine("AnnotationScale.UniqueIdentifier = {0}", annotationScale.UniqueIdentifier);

          // Print current cannoscale.
          WriteLine(db.Cannoscale.Name);

          // Set up new annotative text.
          using (BlockTableRecord model = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            // The text is appended to the current space before it is made annotative, so it is
            // already in the database when its contexts are set.
            DBText text = new DBText();
            text.TextString = "Annotative Text";
            model.AppendEntity(text);

            // Making the text annotative attaches the current annotation scale, which at this
            // point is "My Scale", and the assert below depends on that.
            text.Annotative = AnnotativeStates.True;

            // Check context.
            Assert(text.HasContext(db.Cannoscale));
          }
          tr.Commit();
        }
      }
    }

    /// <summary>
    /// Reads a drawing, makes its "1:10" annotation scale current and inserts a new reference to
    /// block "TestBlk" at the origin in model space. It asserts that the new reference keeps unit
    /// scale factors even though the current scale has changed.
    /// </summary>
    private void AnnotativeBlock_448_test()
    {
      /*
       * From user description.
       * You must change the current scale to 1:10 and save this drawing using
       * SAVEAS dwg command.
       * AutoCAD will recalculate scale factors in block reference.

       * Description: Currently I have the following file and a block named
       * TestBlk that is a simple line 1 unit in length.
       * The Elnoro file has the annotation scale 1:1 set as the current scale.
       * Open the Elnoro file and check the block reference scale.
       * The block reference scale is 1.00000.
       * This is incorrect and should be the same scale factor as the annotative
       * block in AutoCAD which would be 10.00000 (check the AutoCAD file).
       * From our tests AutoCAD seems to scale the block reference scale
       * value whenever the drawing is saved which counter-intutive.
       * If you do a SAVEAS from within AutoCAD it will also cause the block
       * reference scale to update. */

      using (Database db = CreateDatabase(false))
      {
        // Reads the file in place of the empty database, allowing shared read access and using an
        // empty password.
        db.ReadDwgFile(GetFileForRead("annotativeBlockScale.dwg"), System.IO.FileShare.Read, false, "");
        using (Teigha.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
        {
          // Print current cannoscale.
          WriteLine("Cannoscale = " + db.Cannoscale.Name);

          PrintAnnotationScaleList(db);

          // (AnnotationScale) syntax needed for .NET cast operator.
          Teigha.DatabaseServices.AnnotationScale annotationScale = (Teigha.DatabaseServices.AnnotationScale)db.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").GetContext("1:10");

          // Both the scale lookup and the block lookup are guarded by failing asserts that carry a
          // message.
          if (annotationScale == null)
          {
            Assert( false, "Could not find 1:10 scale in drawing.");
          }

          // Make new scale current, 
          db.Cannoscale = annotationScale;
          WriteLine("Cannoscale was set to " + db.Cannoscale.Name);

          using (BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
          {
            if (!bt.Has("TestBlk"))
            {
              Assert( false, "Could not find TestBlk in drawing.");
            }

            // The id of the block definition that the new reference will point to.
            ObjectId id = bt["TestBlk"];

            // A reference created this way starts with scale factors of 1 on every axis.
            BlockReference br = new BlockReference(Point3d.Origin, id);

            using (BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
            {
              btr.AppendEntity(br);
              // Registering the reference with the transaction makes the commit below keep it.
              tr.AddNewlyCreatedDBObject(br, true);
            }

            // Scale factors must equal 1.00000.
            Assert( br.ScaleFactors.X == 1.0 );
            Assert( br.ScaleFactors.Y == 1.0 );
            Assert( br.ScaleFactors.Z == 1.0 );
          }

          tr.Commit();
        }
      }
    }
    #endregion
    
    #region LineSegment Tests
    /// <summary>
    /// Builds equal segments in two ways, with Set and with constructors, in both point-point and
    /// point-vector form. It compares their length and end points with exact equality and checks
    /// BaryComb at parameters 0, 0.5 and 1.
    /// </summary>
    public void LineSegmentTest()
    {
      // Check Set, Length, MidPoint, EndPoint, StartPoint, 
      // and new constructors and methods.
      LineSegment3d origLine3d = new LineSegment3d();
      origLine3d.Set(new Point3d(1, 2, 3), new Point3d(4, 5, 6));

      LineSegment3d newLine3d = new LineSegment3d(new Point3d(1, 2, 3),
        new Point3d(4, 5, 6));
      
      // Start (4,8,3) plus vector (4,5,6) gives end point (8,13,9) and length sqrt(77).
      LineSegment3d newLine3d1 = new LineSegment3d(new Point3d(4, 8, 3), new Vector3d(4, 5, 6));
      
      // Both segments run from (1,2,3) to (4,5,6), so their length is sqrt(27).
      Assert(origLine3d.Length == newLine3d.Length);
      Assert(origLine3d.StartPoint == newLine3d.StartPoint);
      Assert(origLine3d.MidPoint == newLine3d.MidPoint);
      Assert(origLine3d.EndPoint == newLine3d.EndPoint);

      origLine3d.Set(new Point3d(4, 8, 3), new Vector3d(4, 5, 6));
      Assert(origLine3d.Length == newLine3d1.Length);
      Assert(origLine3d.StartPoint == newLine3d1.StartPoint);
      Assert(origLine3d.MidPoint == newLine3d1.MidPoint);
      Assert(origLine3d.EndPoint == newLine3d1.EndPoint);
      
      // BaryComb(t) is the point at fraction t along the segment; for the current (4,8,3)-(8,13,9)
      // segment, t = 0.5 gives the midpoint (6,10.5,6).
      Assert(origLine3d.StartPoint == origLine3d.BaryComb(0.0));
      Assert(origLine3d.MidPoint == origLine3d.BaryComb(0.5));
      Assert(origLine3d.EndPoint == origLine3d.BaryComb(1.0));
      // Parameters outside 0..1 lie beyond the segment ends; their results are discarded.
      origLine3d.BaryComb(2.0);
      origLine3d.BaryComb(-1.0);

      // The bisector of a 3D segment is a plane, and it is printed property by property.
      Plane bisector3d = origLine3d.GetBisector();
      PrintAllProps(bisector3d);

      ////////////////////////////////////////////////////////////
      // 2D
      LineSegment2d origLine2d = new LineSegment2d();
      origLine2d.Set(new Point2d(1, 2), new Point2d(4, 5));
      LineSegment2d newLine2d = new LineSegment2d(new Point2d(1, 2),
        new Point2d(4, 5));
      // Start (4,8) plus vector (4,5) gives end point (8,13) and length sqrt(41).
      LineSegment2d newLine2d2 = new LineSegment2d(new Point2d(4, 8), new Vector2d(4, 5));
      
      Assert(origLine2d.Length == newLine2d.Length);
      Assert(origLine2d.StartPoint == newLine2d.StartPoint);
      Assert(origLine2d.MidPoint == newLine2d.MidPoint);
      Assert(origLine2d.EndPoint == newLine2d.EndPoint);

      origLine2d.Set(new Point2d(4, 8), new Vector2d(4, 5));
      Assert(origLine2d.Length == newLine2d2.Length);
      Assert(origLine2d.StartPoint == newLine2d2.StartPoint);
      Assert(origLine2d.MidPoint == newLine2d2.MidPoint);
      Assert(origLine2d.EndPoint == newLine2d2.EndPoint);
      
      // The lengths over parameters 0 to 1 are compared with and without an explicit global
      // tolerance.
      Assert(origLine2d.GetSegmentLength(0, 1) == newLine2d2.GetSegmentLength(0, 1));
      Assert(origLine2d.GetSegmentLength(0, 1, Tolerance.Global) == 
        newLine2d2.GetSegmentLength(0, 1, Tolerance.Global));

      Assert(origLine2d.StartPoint == origLine2d.BaryComb(0.0));
      Assert(origLine2d.MidPoint == origLine2d.BaryComb(0.5));
      Assert(origLine2d.EndPoint == origLine2d.BaryComb(1.0));
      origLine2d.BaryComb(2.0);
      origLine2d.BaryComb(-1.0);

      // In 2D the bisector is a line rather than a plane.
      Line2d bisector2d = origLine2d.GetBisector();
      PrintAllProps(bisector2d);

      ((Curve2d)origLine2d).GetSamplePoints(2);

      // The casts to Curve2d check the properties seen through the base curve type.
      Assert(((Curve2d)origLine2d).HasStartPoint);
      Assert(((Curve2d)origLine2d).HasEndPoint);
    }

    #endregion

    #region CirclularArc3d, CircularRay3d, and Line3d tests

    /// <summary>
    /// Asserts exact equality of normal, reference vector, center, start and end points, angles and
    /// radius for two 3D arcs.
    /// </summary>
    private void CircularArc3d_Compare(CircularArc3d arc1, CircularArc3d arc2)
    {
      // just one of test for normal (plane) 
      Assert(arc1.Normal == arc2.Normal);

      Assert(arc1.ReferenceVector == arc2.ReferenceVector);

      Point3d ArcCenter = arc1.Center;
      Assert(ArcCenter == arc2.Center);

      Point3d startPt = arc1.StartPoint;
      Assert(startPt == arc2.StartPoint);

      Point3d endPt = arc1.EndPoint;
      Assert(endPt == arc2.EndPoint);

      Assert(arc1.StartAngle == arc2.StartAngle);
      Assert(arc1.EndAngle == arc2.EndAngle);
      Assert(arc1.Radius == arc2.Radius);
    }
    
    /// <summary>
    /// The 2D counterpart of the comparison above; it compares winding direction in place of a
    /// normal.
    /// </summary>
    private void CircularArc2d_Compare(CircularArc2d arc1, CircularArc2d arc2)
    {
      Assert(arc1.IsClockWise == arc2.IsClockWise);

      Assert(arc1.ReferenceVector == arc2.ReferenceVector);

      Point2d ArcCenter = arc1.Center;
      Assert(ArcCenter == arc2.Center);

      Point2d startPt = arc1.StartPoint;
      Assert(startPt == arc2.StartPoint);

      Point2d endPt = arc1.EndPoint;
      Assert(endPt == arc2.EndPoint);

      Assert(arc1.StartAngle == arc2.StartAngle);
      Assert(arc1.EndAngle == arc2.EndAngle);
      Assert(arc1.Radius == arc2.Radius);
    }

    /// <summary>
    /// Builds 3D and 2D arcs both through constructors and by reusing one arc with Set, and
    /// compares each pair. It then calls intersection, tangent, containment and plane queries, most
    /// of which have their results discarded.
    /// </summary>
    public void CircularArc_Line3d_Ray3d_Test()
    {
      CircularArc3d arc1 = new CircularArc3d();
      CircularArc3d arc2 = new CircularArc3d(new Point3d(5, 0, 0), 
        new Point3d(2, 7, 0), new Point3d(5, 15, 0));
      
      CircularArc3d arc3 = new CircularArc3d(new Point3d(0, 0, 0), 
        new Point3d(5, 7, 0), new Point3d(10, 0, 0));

      // Center, normal and radius 7, with no angles given.
      CircularArc3d arc4 = new CircularArc3d(new Point3d(4, 8, 3),
        new Vector3d(2, 2, 0), 7);

      // Center, normal along Z, reference vector along X, radius 5, and an arc from angle 0 to 1.
      CircularArc3d arc5 = new CircularArc3d(new Point3d(4, 8, 3),
        new Vector3d(0, 0, 1), new Vector3d(1, 0, 0),
        5, 0, 1);

      // Each Set call repeats the arguments of one constructor above, so arc1 must compare equal
      // to arc3, then to arc4, then to arc5.
      arc1.Set(new Point3d(0, 0, 0), new Point3d(5, 7, 0), new Point3d(10, 0, 0));
      CircularArc3d_Compare(arc3, arc1);
      arc1.Set(new Point3d(4, 8, 3), new Vector3d(2, 2, 0), 7);
      CircularArc3d_Compare(arc4, arc1);
      arc1.Set(new Point3d(4, 8, 3),
                new Vector3d(0, 0, 1), new Vector3d(1, 0, 0),
                5, 0, 1);
      CircularArc3d_Compare(arc5, arc1);

      // Although some methods related to geometry can be commom 
      // for 2d and 3d, we test them in different groups.

      Line3d l1 = new Line3d(new Point3d(0, 0, 0), new Point3d(10, 0, 0));
      Line3d l2 = new Line3d(new Point3d(0, 0, 0), new Vector3d(15, 1, 0));

      arc1.IntersectWith(arc2);
      arc1.IntersectWith(l1);
      // Intersects the arc with l2 as both are projected along the Y direction.
      arc1.ProjectedIntersectWith(l2, new Vector3d(0, 1, 0));
      Plane pl1 = arc4.GetPlane();
      Plane pl2 = arc5.GetPlane();
      // pl1 has normal (2,2,0) and pl2 has normal (0,0,1); the normals are not parallel, so the
      // planes meet in a line.
      pl1.IntersectWith(pl2);

      // (5,7,0) is one of arc3's defining points, so the tangent is taken at a point on the arc.
      arc3.GetTangent(new Point3d(5, 7, 0));
      // (2,7,0) is arc2's middle defining point, so it lies on the arc itself.
      arc2.IsInside(new Point3d(2, 7, 0));

      // Rays are built from two points and from a point and direction; neither ray is used
      // afterwards.
      Ray3d ray1 = new Ray3d(new Point3d(2, 5, 0), new Point3d(7, 4, 0));
      Ray3d ray2 = new Ray3d(new Point3d(2, 5, 0), new Vector3d(2, 2, 0));

      /////////////////////////////////////////////////////////////////////
      // 2d
      CircularArc2d cArc1 = new CircularArc2d();
      CircularArc2d cArc2 = new CircularArc2d(new Point2d(5, 0), 
        new Point2d(5, 2), new Point2d(15, 0));

      CircularArc2d cArc3 = new CircularArc2d(new Point2d(0, 0),
        new Point2d(5, 7), new Point2d(10, 0));
      
      // Center (4,8) and radius 15, with no angles given.
      CircularArc2d arcc4 = new CircularArc2d(new Point2d(4, 8), 15);

      CircularArc2d arcc5 = new CircularArc2d(new Point2d(4, 8),
        new Point2d(4, 20), 7, true);

      // Center at origin, radius 8, angles 0 to 1, reference vector along Y, clockwise.
      CircularArc2d arcc6 = new CircularArc2d(new Point2d(0, 0),
        8, 0, 1, new Vector2d(0, 1), true);

      cArc1.Set(new Point2d(0, 0), new Point2d(5, 7), new Point2d(10, 0));
      CircularArc2d_Compare(cArc3, cArc1);

      // After the Set above, cArc1 passes through (0,0) and (10,0), so this x-axis line meets it
      // at those end points.
      Line2d line2d_1 = new Line2d(new Point2d(0, 0), new Point2d(10, 0));
      cArc1.IntersectWith(cArc2);
      cArc1.IntersectWith(line2d_1);

      cArc3.GetTangent(new Point2d(5, 7));

      //////////////////////////////////////////////////////////////////////
      // PlanarEntity
      Line3d line3d_1 = new Line3d(new Point3d(4, 6, 4), 
        new Point3d(4, 10, 2));
      pl1.ClosestPointToLinearEntity(line3d_1);
      pl1.ClosestPointToPlanarEntity(pl2);
      pl1.IntersectWith(line3d_1);
      // A plane compared against itself is coplanar and parallel.
      pl1.IsCoplanarTo(pl1);
      pl1.IsParallelTo(pl1);
      pl1.IsPerpendicularTo(pl2);
      
      // This line is parallel to Z and passes through arc5's center (4,8,3), and pl2 has normal Z,
      // so the line is perpendicular to pl2.
      Line3d line3d_pl2 = new Line3d(new Point3d(4, 8, 4),
        new Point3d(4, 8, 2));
      pl2.GetCoordinateSystem();
      pl2.IsPerpendicularTo(line3d_pl2);
    }
    #endregion
  }
}
