/*
 * Exercises a CAD database API through test methods of the partial Test class. The tests cover
 * external references, associative networks and their variables, subentity enumeration through a
 * protocol extension, 2D geometric constraints, Xrecords in the named objects dictionary, and deep
 * cloning. Each test makes its own Database with CreateDatabase and does its work inside
 * transactions that are committed before the database is saved or disposed. Results are checked
 * with Assert and reported with WriteToLog from TestCore. Several tests read drawings through
 * GetFileForRead and find entities by fixed handles, so they depend on the contents of those
 * drawings.
 */
using System;
using System.IO;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Teigha.BoundaryRepresentation;
using Teigha.Colors;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Exception = Teigha.Runtime.Exception;
using ErrorStatus = Teigha.Runtime.ErrorStatus;

using TD_MgdTest;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    /// <summary>
    /// Reads a drawing and attaches a second one as an xref, placing a reference to it. While the
    /// same transaction and the write-opened space are still live, it reloads, resolves, binds and
    /// then overlays that xref. After attaching and after overlaying, it asserts that the xref
    /// block definition reports Resolved.
    /// </summary>
    public void XRef_Events_Test()
    {
      string filename = GetFileForRead("mainFile.dwg", "*.dwg");

      using (Database database = CreateDatabase(false, true))
      {
        // Handlers are registered before ReadDwgFile so that the read and every later xref call
        // run with them in place; they are removed again before the drawing is saved.
        DatabaseEventsAdd(database);
        database.ReadDwgFile(filename, FileShare.Read, false, "");
        using (Transaction trans = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord space = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            filename = GetFileForRead("fileToBeXRefAttached.dwg", "*.dwg");
            // AttachXref returns the id of the block table record that stands for the external
            // drawing under the name "attached", and that record is opened to read its XrefStatus.
            ObjectId xrefId = database.AttachXref(filename, "attached");
            BlockTableRecord xrefBlockDef = xrefId.GetObject(OpenMode.ForRead) as BlockTableRecord;
            WriteToLog("XrefStatus after AttachXref: " + xrefBlockDef.XrefStatus.ToString());
            Assert(xrefBlockDef.XrefStatus == XrefStatus.Resolved);

            // The reference makes the xref appear in the current space. AddNewlyCreatedDBObject
            // hands the new entity to the transaction, so Commit writes it and an abort would undo
            // it.
            BlockReference xrefRef = new BlockReference(new Point3d(0, 0, 0), xrefId);
            xrefRef.SetDatabaseDefaults(database);
            space.AppendEntity(xrefRef);
            trans.AddNewlyCreatedDBObject(xrefRef, true);

            // try reloading and other modifications while this transaction is in progress
            database.ReloadXrefs(new ObjectIdCollection(new ObjectId[] { xrefId }));
            database.ResolveXrefs(false, false);
            database.BindXrefs(new ObjectIdCollection(new ObjectId[] { xrefId }), false);

            // The same file is then overlaid under a second name, giving a second block record
            // with its own reference at (30,30,0), so the saved drawing holds both.
            xrefId = database.OverlayXref(filename, "overlay_attached");
            xrefBlockDef = xrefId.GetObject(OpenMode.ForRead) as BlockTableRecord;
            WriteToLog("XrefStatus after OverlayXref: " + xrefBlockDef.XrefStatus.ToString());
            Assert(xrefBlockDef.XrefStatus == XrefStatus.Resolved);

            xrefRef = new BlockReference(new Point3d(30, 30, 0), xrefId);
            xrefRef.SetDatabaseDefaults(database);
            space.AppendEntity(xrefRef);
            trans.AddNewlyCreatedDBObject(xrefRef, true);

          }
          // commit transaction
          trans.Commit();
        }
        DatabaseEventsRemove(database);
        // The output is deleted straight after saving, so the save only exercises writing the
        // drawing once the handlers are gone.
        database.SaveAs(TestAux.OutputDirectory + "XRef_Events_Test.dwg", DwgVersion.AC1032);
        File.Delete(TestAux.OutputDirectory + "XRef_Events_Test.dwg");
      }
    }

    /// <summary>
    /// Has two parts. In a new database, it builds a named network, adds and removes two variables
    /// while checking the action count, checks the errors raised by name and expression validation,
    /// and then removes the network. Next, it loads a drawing that has constraints, erases every
    /// constraint group in its network and saves the result.
    /// </summary>
    public void AssocNetwork_Test()
    {
      using (Database database = CreateDatabase(true, true))
      {
        using (Transaction trans = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord space = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            // A fresh database starts with no actions in this network, which the next assert
            // checks.
            ObjectId asocNetworkId = AssocNetwork.GetInstanceFromDatabase(database, true, "myAssocNetwork");
            AssocNetwork asocNetwork = (AssocNetwork)asocNetworkId.GetObject(OpenMode.ForWrite);

            ObjectIdCollection objectIDs1 = asocNetwork.GetActions;
            Assert(objectIDs1.Count == 0);

            // Each variable gets a description, a name and a constant expression; errMsg is passed
            // by ref to receive any message text.
            AssocVariable av_number1 = new AssocVariable();
            av_number1.Description = "first";
            av_number1.SetName("a1", true);
            Assert(av_number1.Description == "first");
            string errMsg = "";
            av_number1.SetExpression("1", "", false, true, ref errMsg, true);
            Assert(av_number1.Expression == "1");

            AssocVariable av_number2 = new AssocVariable();
            av_number2.Description = "second";
            av_number2.SetName("a2", true);
            av_number2.SetExpression("2", "", false, true, ref errMsg, true);
            Assert(av_number2.Expression == "2");
            Assert(av_number2.Description == "second");

            // The variables must be added to the database first, because AddAction takes their
            // ObjectId, which stays null until AddDBObject assigns one.
            asocNetwork.Database.AddDBObject(av_number1);
            asocNetwork.Database.AddDBObject(av_number2);
            asocNetwork.AddAction(av_number1.ObjectId, true);
            asocNetwork.AddAction(av_number2.ObjectId, false);

            // Count trace: two adds give 2, removing a1 gives 1, re-adding a1 and then calling
            // RemoveAllActions gives 0, and two more adds give 2 again.
            ObjectIdCollection objectIDs2 = asocNetwork.GetActions;
            Assert(objectIDs2.Count == 2);
            asocNetwork.RemoveAction(av_number1.ObjectId, false);
            ObjectIdCollection objectIDs3 = asocNetwork.GetActions;
            Assert(objectIDs3.Count == 1);


            asocNetwork.AddAction(av_number1.ObjectId, true); //test RemoveAllActions
            asocNetwork.RemoveAllActions(false);
            ObjectIdCollection objectIDs4 = asocNetwork.GetActions;
            Assert(objectIDs4.Count == 0);

            asocNetwork.AddAction(av_number1.ObjectId, true);
            asocNetwork.AddAction(av_number2.ObjectId, false);
            ObjectIdCollection objectIDs5 = asocNetwork.GetActions;
            Assert(objectIDs5.Count == 2);
            bool errorCaughhtnewName = false;

            // This validation runs before a1 has an owning network; an exception, if raised, must
            // carry InvalidExpression.
            try
            {
              string errorMsg = "";
              av_number1.ValidateNameAndExpression("name", "expression", ref errMsg);
              WriteToLog("errorMsg contains: " + errorMsg);
            }
            catch (Exception er) //should thorow exception because variable not added
            { Assert(er.ErrorStatus == ErrorStatus.InvalidExpression); }
            try
            {
              string errorMsg = "";
              // After SetOwningNetwork ties a1 to the network that also holds a2, the expression
              // "a2 / 2" refers to a variable in the same network; any exception must still be
              // InvalidExpression.
              av_number1.SetOwningNetwork(asocNetwork.ObjectId, false);
              av_number1.ValidateNameAndExpression("a1", "a2 / 2", ref errMsg);//should validate and return true
              WriteToLog("errorMsg contains: " + errorMsg);
            }
            catch (Exception er)
            { Assert(er.ErrorStatus == ErrorStatus.InvalidExpression); }

            // The flag is set only in the catch, so the assert after the block fails if SetName
            // accepts a name that contains spaces; a valid name is then set and read back.
            errorCaughhtnewName = false;
            try
            {
              av_number1.SetName("name with space", false);
            }
            catch (Exception er)
            {
              errorCaughhtnewName = true;
              Assert(er.ErrorStatus == ErrorStatus.InvalidInput);
            }
            Assert(errorCaughhtnewName, "should catch exception from setname with space");
            av_number1.SetName("newNameForVar1", true);
            Assert(av_number1.Name == "newNameForVar1");

            // Same pattern for SetExpression: text with spaces, passed as both string arguments,
            // must throw, and the status is compared as the raw integer 210.
            bool errorCaughhtnDoubleExpr = false;
            string errorMsgnDoubleExpr = "";
            try
            {
              av_number1.SetExpression("expression with space", "expression with space", false, false, ref errorMsgnDoubleExpr, false);
            }
            catch (Exception er)
            {
              errorCaughhtnDoubleExpr = true;
              Assert((int)er.ErrorStatus == 210);
            }
            Assert(errorCaughhtnDoubleExpr, "should catch exception from setexpression with space");

            // should be called within a transaction
            bool isActionBodyAProxy = av_number1.IsActionBodyAProxy;
            // A variable created in this process is expected not to have a proxy action body.
            Assert(!isActionBodyAProxy);

            // The network was created through the database, so looking it up on the current space
            // without creation must give ObjectId.Null.
            asocNetworkId = AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, false, false, "myAssocNetwork");
            Assert(asocNetworkId == ObjectId.Null);
            // Removal is called both on the space object and on the database; the lookup that
            // follows, with creation off, confirms that the database no longer holds the network.
            AssocNetwork.RemoveInstanceFromObject(database.CurrentSpaceId, true, "myAssocNetwork");
            AssocNetwork.RemoveInstanceFromDatabase(database, true, "myAssocNetwork");
            asocNetworkId = AssocNetwork.GetInstanceFromDatabase(database, false, "myAssocNetwork");
            Assert(asocNetworkId == ObjectId.Null);
            // These wrappers were not declared in using blocks, so they are disposed explicitly
            // before the transaction commits.
            av_number1.Dispose();
            av_number2.Dispose();
            asocNetwork.Dispose();
          }
          trans.Commit();
        }
      }

      // The assert below requires the loaded drawing to carry an ACAD_ASSOCNETWORK network on its
      // current space.
      using (Database database2 = CreateDatabase(false, false))
      {
        string filename = "constraints.dwg";
        database2.ReadDwgFile(GetFileForRead(filename), FileShare.Read, false, "");
        using (Transaction trans2 = database2.TransactionManager.StartTransaction())
        {
          ObjectId asocNetworkId2 = AssocNetwork.GetInstanceFromObject(database2.CurrentSpaceId, false, true, "ACAD_ASSOCNETWORK");
          Assert(asocNetworkId2 != ObjectId.Null);
          using (AssocNetwork asocNetwork2 = trans2.GetObject(asocNetworkId2, OpenMode.ForRead, false) as AssocNetwork)
          {
            // Null ids are skipped. Each remaining action is opened for write, but only those
            // whose runtime class derives from Assoc2dConstraintGroup are erased; the class is
            // tested on the id before the object is cast.
            foreach (ObjectId actionId in asocNetwork2.GetActions)
            {
              if (actionId == ObjectId.Null)
                continue;
              DBObject act = trans2.GetObject(actionId, OpenMode.ForWrite);
              if (actionId.ObjectClass.IsDerivedFrom(Teigha.Runtime.RXObject.GetClass(typeof(Assoc2dConstraintGroup))))
              {
                Assoc2dConstraintGroup test = (Assoc2dConstraintGroup)act;
                test.Erase();
              }
            }
          }
          trans2.Commit();
        }
        // The file name is relative, so the result is written to the process's working directory.
        database2.SaveAs("withDeletedConstraints.dwg", DwgVersion.AC1032);
      }
    }
    /// <summary>
    /// Fetches the AssocPersSubentityIdPE extension for an entity. QueryX returns a native pointer
    /// to the extension registered for the entity's class, or IntPtr.Zero when there is none, and
    /// RXObject.Create wraps that pointer in a managed object. Both failure cases are reported
    /// through Assert with the entity's text, and the wrapped extension, possibly null, is
    /// returned.
    /// </summary>
    AssocPersSubentityIdPE GetAssocPersSubentPE(Entity entity)
    {
      IntPtr rxClassPtr = entity.QueryX(Teigha.Runtime.RXObject.GetClass(typeof(AssocPersSubentityIdPE)));
      if (rxClassPtr == IntPtr.Zero)
      {
        Assert(false, "Given entity does not support subentityPE: " + entity.ToString());
      }
      AssocPersSubentityIdPE pe = Teigha.Runtime.RXObject.Create(rxClassPtr, false) as AssocPersSubentityIdPE;
      if (pe == null)
      {
        Assert(false, "Could not create AssocPersSubentityIdPE for given entity: " + entity.ToString());
      }
      return pe;
    }

    public void AssocPersSubentityIdPE_Test()
    {
      //this test shows that the main functionality of the AssocPersSubentityIdPe class works(implemented on certain object types). It iterates through all of the subentities for given entity.
      using (Database database = CreateDatabase(false, false))
      {
        string filename = "polyline.dwg";
        database.ReadDwgFile(GetFileForRead(filename), FileShare.Read, false, "");
        {
          using (Transaction trans = database.TransactionManager.StartTransaction())
          {
            ObjectId entId;
            // The handle is fixed, so the test depends on polyline.dwg containing an entity under
            // it.
            if (!database.TryGetObjectId(new Handle(628), out entId))
            {
              Assert(false, "Could not find expected objectId in the test file.");
            }
            Entity ent = trans.GetObject(entId, OpenMode.ForRead) as Entity;
            // The path holds only the top-level entity, because the subentities come straight from
            // that entity.
            ObjectId[] entIds = { ent.ObjectId };
            AssocPersSubentityIdPE pe = GetAssocPersSubentPE(ent);
            {
              // All three blocks follow one pattern for one subentity type. GetAllSubentities
              // returns ids, each id is wrapped in a path and passed to GetSubentity, and a
              // non-null result is logged and disposed.
              SubentityId[] subentIds = pe.GetAllSubentities(ent, SubentityType.Edge);
              WriteToLog("Edges:");
              foreach (SubentityId subentId in subentIds)
              {
                FullSubentityPath subent = new FullSubentityPath(entIds, subentId);
                Entity subentity = ent.GetSubentity(subent);
                if (subentity != null)
                {
                  WriteToLog("- " + subentity.ToString());
                  subentity.Dispose();
                }
              }
            }
            {
              SubentityId[] subentIds = pe.GetAllSubentities(ent, SubentityType.Face);
              WriteToLog("\nFaces: ");
              foreach (SubentityId subentId in subentIds)
              {
                FullSubentityPath subent = new FullSubentityPath(entIds, subentId);
                Entity subentity = ent.GetSubentity(subent);
                if (subentity != null)
                {
                  WriteToLog("- " + subentity.ToString());
                  subentity.Dispose();
                }
              }
            }
            {
              SubentityId[] subentIds = pe.GetAllSubentities(ent, SubentityType.Vertex);
              WriteToLog("\nVertexes:");
              foreach (SubentityId subentId in subentIds)
              {
                FullSubentityPath subent = new FullSubentityPath(entIds, subentId);
                // Vertex results are cast to DBPoint so that Position can be logged; any other
                // type becomes null through "as" and is skipped.
                DBPoint subentity = ent.GetSubentity(subent) as DBPoint;
                if (subentity != null)
                {
                  WriteToLog(String.Format("- Vertex: [{0}, {1}, {2}]", subentity.Position.X, subentity.Position.Y, subentity.Position.Z));
                  subentity.Dispose();
                }
              }
            }
            trans.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Loads a drawing of lines and builds a 2D constraint group on a plane through the centre of
    /// the drawing extents. It adds a parallel constraint to one pair of lines and a perpendicular
    /// constraint to another, evaluates the network and saves. The transaction and the database are
    /// disposed by hand in finally blocks rather than by using.
    /// </summary>
    void AddGeometricalConstraint_Test()
    {
      Database database = CreateDatabase(false, false);
      try
      {
        // if something would fail in the middle of this test, database might be left opened,
        // so we need to catch such exceptions and close the database explicitly in such cases
        string fileNameToOpen = "lines_for_constraints.dwg";
        database.ReadDwgFile(GetFileForRead(fileNameToOpen), FileShare.Read, false, "");
        {
          Transaction trans = database.TransactionManager.StartTransaction();
          try
          {
            // if something would fail in the middle of this test, transaction might be left opened,
            // so we need to catch such exceptions and abort the transaction explicitly in such cases
            Line line1 = null;
            Line line2 = null;
            Line line3 = null, line4 = null;
            // All four handles must resolve; if any lookup fails, the Assert reports it and the
            // lines stay null.
            ObjectId l1ObjectId, l2ObjectId, l1LowerObjectId, l2LowerObjectId;
            //getting objects to apply constraints
            if (database.TryGetObjectId(new Handle(635), out l1ObjectId)  // exists in lines_for_constraints.dwg
              && database.TryGetObjectId(new Handle(636), out l2ObjectId)
              && database.TryGetObjectId(new Handle(647), out l1LowerObjectId)
              && database.TryGetObjectId(new Handle(648), out l2LowerObjectId))
            {
              line1 = (Line)trans.GetObject(l1ObjectId, OpenMode.ForRead);
              line2 = (Line)trans.GetObject(l2ObjectId, OpenMode.ForRead);
              line3 = (Line)trans.GetObject(l1LowerObjectId, OpenMode.ForRead);
              line4 = (Line)trans.GetObject(l2LowerObjectId, OpenMode.ForRead);
            }
            else
            {
              Assert(false, "Could not find expected objectId in the test file.");
            }
            // This is the same network key that the second part of AssocNetwork_Test reads from
            // its drawing.
            ObjectId acnsId = AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, true, true, "ACAD_ASSOCNETWORK");
            Assert(acnsId != ObjectId.Null);
            AssocNetwork acns = trans.GetObject(acnsId, OpenMode.ForRead, false) as AssocNetwork;
            {
              // Defining the plane where the constraints will be applied. By defining plane we determine the subentity coordinates conversion to point values (model values).
              // The originating point of this plane is center of the drawing.
              Point3d orig = new Point3d();
              // The X and Y axis vectors make the plane normal +Z.
              Plane plane = new Plane(orig, new Vector3d(1, 0, 0), new Vector3d(0, 1, 0)); //Z axis to outside
              Plane planeOnEntitySurface = new Plane(plane);

              // evaluation of database extents is time-consuming operation, so let's just do it only when needed
              Point3d extMin = database.Extmin;
              Point3d extMax = database.Extmax;

              // if extents are not valid, center makes no sense, so we just use
              // default value for originating point and Z axis plane's normal
              if (extMin.GetAsVector().Length <= 100000000)
              {
                // Example: extents (0,0,0) to (10,20,0) give the centre (5,10,0). Projecting onto
                // the XY plane leaves (5,10,0), which becomes the new origin with the normal
                // unchanged. The guard keeps the default plane when Extmin is more than 1e8 from
                // the origin.
                Point3d center = extMin + (extMax - extMin) / 2;
                PointOnSurface closestToCenter = plane.GetClosestPointTo(center);
                planeOnEntitySurface.Set(
                  closestToCenter.GetPoint(),
                  plane.Normal);
              }

              // The group is built on the adjusted plane, added to the database to obtain an id,
              // and registered as an action so that the loop below finds it.
              Assoc2dConstraintGroup group = new Assoc2dConstraintGroup(planeOnEntitySurface);

              ObjectId groupId = database.AddDBObject(group);
              acns.AddAction(groupId, true);

              // The loop handles only the first constraint group among the actions and then
              // breaks; other actions are opened for write but left unchanged.
              foreach (ObjectId actId in acns.GetActions)
              {
                if (actId == ObjectId.Null)
                  continue;
                DBObject act = trans.GetObject(actId, OpenMode.ForWrite);
                // only Assoc2dConstraintGroup objects can apply constraints, so only such classes should be processed.
                if (actId.ObjectClass.IsDerivedFrom(Teigha.Runtime.RXObject.GetClass(typeof(Assoc2dConstraintGroup))))
                {
                  Assoc2dConstraintGroup constraints = act as Assoc2dConstraintGroup;
                  ConstrainedGeometry[] cgs = constraints.ConstrainedGeometries; //in this example its always empty, but is left here for reference
                  Assert(cgs.Length == 0);
                  {
                    FullSubentityPath[] subents1 = new FullSubentityPath[2];
                    // Each path points at the edge subentity with index 1 of a single line.
                    subents1[0] = new FullSubentityPath(new ObjectId[] { line1.ObjectId }, new SubentityId(SubentityType.Edge, (IntPtr)1));

                    subents1[1] = new FullSubentityPath(new ObjectId[] { line2.ObjectId }, new SubentityId(SubentityType.Edge, (IntPtr)1));
                    foreach (FullSubentityPath subent in subents1)
                      constraints.AddConstrainedGeometry(subent);
                    // Adding the two edges takes the geometry count from 0 to 6, three per added
                    // line in this drawing; the second pair brings it to 12.
                    Assert(constraints.ConstrainedGeometries.Length == 6);
                    // The parallel constraint is given the paths, while the perpendicular one
                    // below is given the ConstrainedGeometry objects that AddConstrainedGeometry
                    // returned, so both overloads are exercised.
                    constraints.AddGeometricalConstraint(GeometricalConstraint.ConstraintType.Parallel, subents1);
                  }

                  {
                    FullSubentityPath[] subents2 = new FullSubentityPath[2];
                    subents2[0] = new FullSubentityPath(new ObjectId[] { line3.ObjectId }, new SubentityId(SubentityType.Edge, (IntPtr)1));

                    subents2[1] = new FullSubentityPath(new ObjectId[] { line4.ObjectId }, new SubentityId(SubentityType.Edge, (IntPtr)1));

                    ConstrainedGeometry[] constrGeometries = new ConstrainedGeometry[2];
                    int i = 0;
                    foreach (FullSubentityPath subents in subents2)
                      constrGeometries[i++] = constraints.AddConstrainedGeometry(subents);
                    constraints.AddGeometricalConstraint(GeometricalConstraint.ConstraintType.Perpendicular, constrGeometries);
                    Assert(constraints.ConstrainedGeometries.Length == 12);
                  }
                  break;
                }
              }
              AssocEvaluationCallback evaluatedObjects = null; //is not used in this case (Not used in the sample for AssocNetwork.evaluate too)
              // Evaluation runs once, after both constraints are in place.
              acns.Evaluate(evaluatedObjects);
            }
            trans.Commit();
          }
          finally
          {
            // Disposing in finally runs whether or not Commit was reached; an uncommitted
            // transaction is aborted on dispose.
            trans.Dispose();
          }
        }
        // The save happens only after the transaction has been disposed.
        SaveAs(database, "withCreatedConstraints.dwg");
      }
      finally
      {
        database.Dispose();
      }
    }

    /// <summary>
    /// Stores an Xrecord holding one ASCII string in the named objects dictionary under a fixed
    /// key, then reads it back by that key and logs each value's type code and value.
    /// </summary>
    public void XData_Test()
    {
      using (Database database = CreateDatabase(true, true))
      {
        using (Transaction trans = database.TransactionManager.StartTransaction())
        {
          using (BlockTableRecord space = (BlockTableRecord)database.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            ObjectId namedDict = database.NamedObjectsDictionaryId;
            using (DBDictionary dict = (DBDictionary)namedDict.GetObject(OpenMode.ForWrite))
            {
              // The Xrecord wrapper is disposed when the using block ends, after SetAt has added
              // it to the dictionary, so the read below opens the record again through the
              // dictionary entry.
              using (Xrecord xRec = new Xrecord())
              {
                ResultBuffer rbValues = new ResultBuffer();
                rbValues.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, "This is some text."));
                xRec.Data = rbValues;
                dict.SetAt("The record with our values", xRec);
              }
              Xrecord xRecord = dict.GetAt("The record with our values").Open(OpenMode.ForRead) as Xrecord;
              ResultBuffer rb = xRecord.Data;
              WriteToLog("XData:");
              // Each TypedValue is logged as two lines, its type code and then its value.
              ResultBufferEnumerator iter = rb.GetEnumerator();
              while (iter.MoveNext())
              {
                TypedValue val = iter.Current;
                WriteToLog(val.TypeCode.ToString());
                WriteToLog(val.Value.ToString());
              }
            }
          }
          trans.Commit();
        }
      }
    }
    /// <summary>
    /// Creates a circle of radius 10 at the origin in model space and commits it. Then, with the
    /// event handlers registered, it deep-clones that circle into model space in a second
    /// transaction, and removes the handlers afterwards.
    /// </summary>
    public void DeepCloneTranslation_Test()
    {
      using (Database database = CreateDatabase(true, false))
      {
        {
          // newId carries the circle's id from the first transaction into the second.
          ObjectId newId;
          // create new circle
          TransactionManager tm = database.TransactionManager;
          using (Transaction ts = tm.StartTransaction())
          {
            using (BlockTable blockTbl = (BlockTable)ts.GetObject(database.BlockTableId, OpenMode.ForWrite, false))
            {
              using (BlockTableRecord modelSpace = (BlockTableRecord)ts.GetObject(blockTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
              {
                // Create Entity
                Circle circle = new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), 10);
                circle.SetDatabaseDefaults(database);

                // Add to ModelSpace
                newId = modelSpace.AppendEntity(circle);
                // The transaction takes ownership of the circle, so the circle needs no dispose
                // here.
                ts.AddNewlyCreatedDBObject(circle, true);
              }
            }
            // Save changes to database
            ts.Commit();
          }

          // add DatabaseEvent handlers and force IdMapping (see deepClone event handler)
          DatabaseEventsAdd(database);

          // Deep clone newly created circle
          using (Transaction ts = tm.StartTransaction())
          {
            using (BlockTable blockTbl = (BlockTable)ts.GetObject(database.BlockTableId, OpenMode.ForWrite, false))
            {
              using (BlockTableRecord modelSpace = (BlockTableRecord)ts.GetObject(blockTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
              {
                ObjectIdCollection objIDs = new ObjectIdCollection();
                objIDs.Add(newId);

                BlockTableRecord blkRec = new BlockTableRecord();
                IdMapping clonedObjects = new IdMapping();

                // trigger DatabaseEvent handlers
                database.DeepCloneObjects(objIDs, modelSpace.ObjectId, clonedObjects, false);
              }
            }
            // Committing keeps the cloned circle in the database.
            ts.Commit();
          }

          // remove DatabaseEvent handlers
          DatabaseEventsRemove(database);
        }
      }
    }
  }
}
