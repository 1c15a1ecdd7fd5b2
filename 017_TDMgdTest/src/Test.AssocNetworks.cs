/*
 * Exercises the drawing database API through independent test methods of a partial test class. The
 * methods cover rendering a small drawing to an off-screen bitmap device, plot media names,
 * external reference attach, overlay and bind with database events, associative networks and their
 * variables, subentity enumeration, 2D geometric constraints, and Xrecord data. Each test creates
 * or reads its own database through CreateDatabase, makes its edits inside one transaction that it
 * commits, and checks outcomes with Assert or records them with WriteToLog. The only shared piece
 * is GetAssocPersSubentPE, which the subentity test uses to get the protocol extension it
 * enumerates through.
 */
using System;
using System.Linq;
using System.Drawing;

namespace TD_MgdTest {
    internal partial class Test : TestCore {
        /// <summary>
        /// Builds a database, sets up a bitmap rendering device over its active layout, adds
        /// geometry, then renders and takes a snapshot. The device is configured before the
        /// entities exist, and Update runs only after the transaction commits, so the rendered
        /// content is whatever was committed at that point.
        /// </summary>
        public void DeviceSnapshot_Test()
        {
            using (var database = CreateDatabase(true, true))
            {
                // The database becomes the working database before any graphics objects are
                // created from it, so code that consults the working database sees this one.
                Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase = database;
                // LoadDirectX returns the graphics module as a general object, and the cast treats
                // it as a GsModule; a null result is reported through Assert below.
                using (Teigha.GraphicsSystem.GsModule mod = (Teigha.GraphicsSystem.GsModule)TestAux.LoadDirectX())
                {
                    if (mod == null)
                    {
                        Assert(false, "Graphics module is not loaded");
                    }
                    // The bitmap device renders off-screen. Every later sizing, palette and
                    // snapshot call targets this device, either directly or through the layout
                    // helper wrapped around it.
                    using (Teigha.GraphicsSystem.Device bitmapDev = mod.CreateBitmapDevice())
                    {
                        // Alpha 50, red 15, green 100, blue 15 give a dark green at low alpha. The
                        // same value is used as the context's palette background and as the device
                        // background, so the two agree.
                        Color backgroundColor = Color.FromArgb(50, 15, 100, 15);
                        using (Teigha.GraphicsInterface.ContextForDbDatabase ctx = new Teigha.GraphicsInterface.ContextForDbDatabase(database))
                        {
                            ctx.PaletteBackground = backgroundColor;
                            // Creates views for the database's active layout on top of the bitmap
                            // device, using ctx for access to the database. The helper and the
                            // device stay separate disposable objects, each released by its own
                            // using block.
                            using (Teigha.GraphicsSystem.LayoutHelperDevice layoutDev = Teigha.GraphicsSystem.LayoutHelperDevice.SetupActiveLayoutViews(bitmapDev, ctx))
                            {
                                layoutDev.SetLogicalPalette(Teigha.GraphicsSystem.Device.LightPalette);
                                Rectangle rect = new Rectangle(0, 0, 1000, 1000);
                                // Sets the output area to 1000 by 1000 device units starting at
                                // the origin; the snapshot later reads only a 500 by 500 region of
                                // it.
                                layoutDev.OnSize(rect);
                                layoutDev.BackgroundColor = backgroundColor;
                                // Entities go into whatever space is current. Each new entity
                                // passes through AppendEntity and then AddNewlyCreatedDBObject, so
                                // the transaction tracks it until Commit.
                                using (var trans = database.TransactionManager.StartTransaction())
                                {
                                    using (var btr = (Teigha.DatabaseServices.BlockTableRecord)database.CurrentSpaceId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                                    {
                                        {
                                            // A circle of radius 5 centred on the origin in the XY
                                            // plane, with its normal along +Z.
                                            Teigha.DatabaseServices.Circle cCircle = new Teigha.DatabaseServices.Circle(new Teigha.Geometry.Point3d(0, 0, 0), new Teigha.Geometry.Vector3d(0, 0, 1), 5);
                                            btr.AppendEntity(cCircle);
                                            trans.AddNewlyCreatedDBObject(cCircle, true);
                                        }
                                        {
                                            // This line and the next three form an X through the
                                            // origin that reaches the four corners (±100, ±100),
                                            // so the circle sits where they cross.
                                            Teigha.DatabaseServices.Line cLine = new Teigha.DatabaseServices.Line(new Teigha.Geometry.Point3d(0, 0, 0), new Teigha.Geometry.Point3d(100, 100, 0));
                                            btr.AppendEntity(cLine);
                                            trans.AddNewlyCreatedDBObject(cLine, true);
                                        }
                                        {
                                            Teigha.DatabaseServices.Line cLine = new Teigha.DatabaseServices.Line(new Teigha.Geometry.Point3d(0, 0, 0), new Teigha.Geometry.Point3d(-100, -100, 0));
                                            btr.AppendEntity(cLine);
                                            trans.AddNewlyCreatedDBObject(cLine, true);
                                        }
                                        {
                                            Teigha.DatabaseServices.Line cLine = new Teigha.DatabaseServices.Line(new Teigha.Geometry.Point3d(0, 0, 0), new Teigha.Geometry.Point3d(-100, 100, 0));
                                            btr.AppendEntity(cLine);
                                            trans.AddNewlyCreatedDBObject(cLine, true);
                                        }
                                        {
                                            Teigha.DatabaseServices.Line cLine = new Teigha.DatabaseServices.Line(new Teigha.Geometry.Point3d(0, 0, 0), new Teigha.Geometry.Point3d(100, -100, 0));
                                            btr.AppendEntity(cLine);
                                            trans.AddNewlyCreatedDBObject(cLine, true);
                                        }
                                        {
                                            // A vertical line at x = 10 running from y = -2000 to
                                            // 2000. It is far longer than the diagonals, which
                                            // stretches the drawing's extents along Y.
                                            Teigha.DatabaseServices.Line cLine = new Teigha.DatabaseServices.Line(new Teigha.Geometry.Point3d(10, -2000, 0), new Teigha.Geometry.Point3d(10, 2000, 0));
                                            btr.AppendEntity(cLine);
                                            trans.AddNewlyCreatedDBObject(cLine, true);
                                        }
                                    }

                                    trans.Commit();
                                }
                                // Regenerates the views after the commit, so the newly committed
                                // entities are drawn into the bitmap.
                                layoutDev.Update();
                                Rectangle rectDevice = bitmapDev.GetSizeRect();
                                // Captures the top-left 500 by 500 region of the 1000 by 1000
                                // output set by OnSize, a quarter of the device area.
                                bitmapDev.GetSnapshot(new Rectangle(new Point(0, 0), new Size(500, 500)));

                            }
                        }
                    }
                }
            }
        }

        // Tests canonical media lists
        public void CanonicalName_Test()
        {
            string filename = GetFileForRead("testFile.dxf", "*.dxf");
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, true))
            {
                database.ReadDwgFile(filename, System.IO.FileShare.Read, false, "");

                // refresh the lists of canonical names to get the valid values in CanonicalMediaName and
                // in StyleSheet properties
                using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
                {
                    using (Teigha.DatabaseServices.BlockTableRecord btr = (Teigha.DatabaseServices.BlockTableRecord)database.CurrentSpaceId.GetObject(Teigha.DatabaseServices.OpenMode.ForRead))
                    {
                        // The layout of the current space is opened for write because the
                        // validator changes its plot settings. The next line uses it directly as a
                        // PlotSettings with no cast, since Layout is a PlotSettings.
                        using (Teigha.DatabaseServices.Layout layout = (Teigha.DatabaseServices.Layout)btr.LayoutId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                        {
                            Teigha.DatabaseServices.PlotSettings pPlotSet = layout;
                            // The single current validator handles the list refresh and both media
                            // changes below.
                            Teigha.DatabaseServices.PlotSettingsValidator pVal = Teigha.DatabaseServices.PlotSettingsValidator.Current;
                            pVal.RefreshLists(pPlotSet);
                            // now can get and set the CanonicalMediaName
                            string val = pPlotSet.CanonicalMediaName;
                            // Setting "A4" is expected to fail for this file's media lists. The
                            // exception is caught and logged together with a note that marks the
                            // failure as expected, so the test carries on.
                            try
                            {
                                pVal.SetCanonicalMediaName(pPlotSet, "A4");
                            }
                            catch (Teigha.Runtime.Exception ex)
                            {
                                WriteToLog(ex.Message);
                                WriteToLog("in the row above we expect eInvalidInput");
                            }
                            // Writes back the name read from the settings themselves. Unlike the
                            // "A4" call, this one is not inside a try, so an exception here leaves
                            // the test.
                            pVal.SetCanonicalMediaName(pPlotSet, pPlotSet.CanonicalMediaName);
                        }
                    }
                    // Committing keeps whatever the validator changed on the layout.
                    trans.Commit();
                }
            }
        }

        // Tests attachment of XRef and events arising 
        public void XRef_Events_Test()
        {
            // Attaches the same external file twice, once as an attachment and once as an overlay,
            // and inserts a block reference to each. Reload, resolve and bind run in between, all
            // while database event handlers are registered.
            string filename = GetFileForRead("mainFile.dwg", "*.dwg");
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, true))
            {
                // Handlers are attached before ReadDwgFile, so the events raised while reading the
                // main file and during every xref step below are delivered. They are detached only
                // after the commit.
                DatabaseEventsAdd(database);

                database.ReadDwgFile(filename, System.IO.FileShare.Read, false, "");

                using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
                {
                    using (Teigha.DatabaseServices.BlockTableRecord btr = (Teigha.DatabaseServices.BlockTableRecord)database.CurrentSpaceId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        filename = GetFileForRead("fileToBeXRefAttached.dwg", "*.dwg");

                        // AttachXref returns the id of the block table record created for the
                        // external file under the block name "attached". Its XrefStatus must be
                        // Resolved straight after attaching.
                        Teigha.DatabaseServices.ObjectId objectId = database.AttachXref(filename, "attached");
                        Teigha.DatabaseServices.BlockTableRecord srcBlkRecord = objectId.GetObject(Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord;
                        TestCore.WriteToLog("XrefStatus after AttachXref: " + srcBlkRecord.XrefStatus.ToString());
                        Assert((srcBlkRecord).XrefStatus == Teigha.DatabaseServices.XrefStatus.Resolved);

                        {
                            // Places a reference to the xref block at the origin, so the
                            // attachment is actually used in the current space.
                            Teigha.DatabaseServices.BlockReference br = new Teigha.DatabaseServices.BlockReference(new Teigha.Geometry.Point3d(0, 0, 0), objectId);
                            br.SetDatabaseDefaults(database);
                            btr.AppendEntity(br);
                            trans.AddNewlyCreatedDBObject(br, true);
                        }

                        // Reload, resolve and bind all act on this one xref id, and the bind step
                        // merges the external file's content into the host drawing.
                        database.ReloadXrefs(new Teigha.DatabaseServices.ObjectIdCollection(new Teigha.DatabaseServices.ObjectId[] { objectId }));

                        database.ResolveXrefs(false, false);
                        database.BindXrefs(new Teigha.DatabaseServices.ObjectIdCollection(new Teigha.DatabaseServices.ObjectId[] { objectId }), false);

                        // filename still holds the external file's path, so this overlays the same
                        // file under a second block name. That gives a second xref block, whose
                        // status is checked the same way.
                        objectId = database.OverlayXref(filename, "overlay_attached");
                        srcBlkRecord = objectId.GetObject(Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTableRecord;
                        TestCore.WriteToLog("XrefStatus after OverlayXref: " + srcBlkRecord.XrefStatus.ToString());
                        Assert((srcBlkRecord).XrefStatus == Teigha.DatabaseServices.XrefStatus.Resolved);

                        {
                            // The second reference goes at (30, 30), so it does not coincide with
                            // the first one at the origin.
                            Teigha.DatabaseServices.BlockReference br = new Teigha.DatabaseServices.BlockReference(new Teigha.Geometry.Point3d(30, 30, 0), objectId);
                            br.SetDatabaseDefaults(database);
                            btr.AppendEntity(br);
                            trans.AddNewlyCreatedDBObject(br, true);
                        }
                    }
                    trans.Commit();
                }
                // Handlers are removed before saving, so SaveAs and the file deletion run without
                // them.
                DatabaseEventsRemove(database);

                // Saving shows that the drawing with its bound and overlaid xrefs can be written.
                // The file is deleted right away, so nothing is left in the output directory.
                database.SaveAs(TestAux.OutputDirectory + "XRef_Events_Test.dwg", Teigha.DatabaseServices.DwgVersion.Current);

                System.IO.File.Delete(TestAux.OutputDirectory + "XRef_Events_Test.dwg");
            }
        }

        // Tests create NW, create actions, evaluate
        public void AssocNetwork_Test()
        {
            // The first block builds a named network in a new database and checks action counts
            // and variable name and expression checks. The second block reads a drawing with
            // constraints, erases every 2D constraint group among its network's actions, and saves
            // the result.
            using (Teigha.DatabaseServices.Database database = CreateDatabase(true, true))
            {
                using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
                {
                    using (Teigha.DatabaseServices.BlockTableRecord btr = (Teigha.DatabaseServices.BlockTableRecord)database.CurrentSpaceId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        // Fetches the network registered in the database under "myAssocNetwork".
                        // The first assert requires it to start with no actions.
                        Teigha.DatabaseServices.ObjectId instanceId = Teigha.DatabaseServices.AssocNetwork.GetInstanceFromDatabase(database, true, "myAssocNetwork");
                        Teigha.DatabaseServices.AssocNetwork assocNetwork = (Teigha.DatabaseServices.AssocNetwork)instanceId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite);
                        Teigha.DatabaseServices.ObjectIdCollection actions = assocNetwork.GetActions;
                        Assert(actions.Count == 0);

                        // Each variable gets a description, a name and a constant expression while
                        // still outside the database. The asserts confirm those properties hold
                        // before the objects are added.
                        Teigha.DatabaseServices.AssocVariable varObj1 = new Teigha.DatabaseServices.AssocVariable();
                        varObj1.Description = "first";
                        varObj1.SetName("a1", true);
                        Assert(varObj1.Description == "first");
                        // errorMsg is passed by reference and may be filled in by the call. It is
                        // reused, and later checks reset it first.
                        string errorMsg = "";
                        varObj1.SetExpression("1", "", false, true, ref errorMsg, true);
                        Assert(varObj1.Expression == "1");

                        Teigha.DatabaseServices.AssocVariable varObj2 = new Teigha.DatabaseServices.AssocVariable();
                        varObj2.Description = "second";
                        varObj2.SetName("a2", true);
                        varObj2.SetExpression("2", "", false, true, ref errorMsg, true);
                        Assert(varObj2.Expression == "2");
                        Assert(varObj2.Description == "second");

                        // AddAction takes an ObjectId, and the variables only get one once they
                        // are added to the database here.
                        assocNetwork.Database.AddDBObject(varObj1);
                        assocNetwork.Database.AddDBObject(varObj2);

                        // Counts traced through the following steps: adding both gives 2; removing
                        // the first gives 1; re-adding it and calling RemoveAllActions gives 0;
                        // adding both again gives 2. The validation calls below run against that
                        // last state.
                        assocNetwork.AddAction(varObj1.ObjectId, true);
                        assocNetwork.AddAction(varObj2.ObjectId, false);
                        actions = assocNetwork.GetActions;
                        Assert(actions.Count == 2);

                        assocNetwork.RemoveAction(varObj1.ObjectId, false);
                        actions = assocNetwork.GetActions;
                        Assert(actions.Count == 1);

                        assocNetwork.AddAction(varObj1.ObjectId, true);
                        assocNetwork.RemoveAllActions(false);
                        actions = assocNetwork.GetActions;
                        Assert(actions.Count == 0);

                        assocNetwork.AddAction(varObj1.ObjectId, true);
                        assocNetwork.AddAction(varObj2.ObjectId, false);
                        actions = assocNetwork.GetActions;
                        Assert(actions.Count == 2);

                        try
                        {
                            errorMsg = "";
                            // Validates an arbitrary name and expression. If it throws, only
                            // eNotInDatabase is accepted; otherwise whatever message it produced
                            // is logged.
                            varObj1.ValidateNameAndExpression("name", "expression", ref errorMsg);
                            TestCore.WriteToLog("errorMsg contains: " + errorMsg);
                        }
                        catch (Teigha.Runtime.Exception ex)
                        {
                            Assert(ex.ErrorStatus == Teigha.Runtime.ErrorStatus.eNotInDatabase);
                        }
                        try
                        {
                            errorMsg = "";
                            // Links the first variable to the network, then validates an
                            // expression that refers to the second variable by name. "a2 / 2" with
                            // a2 = 2 comes to 1, which matches a1's current expression.
                            varObj1.SetOwningNetwork(assocNetwork.ObjectId, false);
                            varObj1.ValidateNameAndExpression("a1", "a2 / 2", ref errorMsg);
                            TestCore.WriteToLog("errorMsg contains: " + errorMsg);
                        }
                        catch (Teigha.Runtime.Exception ex)
                        {
                            Assert(ex.ErrorStatus == Teigha.Runtime.ErrorStatus.eNotInDatabase);
                        }

                        // isOk is set only inside the catch, so the assert after the try fails if
                        // SetName accepts a name containing spaces. The error it raises must be
                        // eAmbiguousOutput.
                        bool isOk = false;
                        try
                        {
                            varObj1.SetName("name with space", false);
                        }
                        catch (Teigha.Runtime.Exception ex)
                        {
                            isOk = true;
                            Assert(ex.ErrorStatus == Teigha.Runtime.ErrorStatus.eAmbiguousOutput);
                        }
                        Assert(isOk, "should catch exception from setname with space");

                        // This rename must succeed. It shows that the rejected call left the
                        // variable usable and that a name without spaces is accepted.
                        varObj1.SetName("newNameForVar1", true);
                        Assert(varObj1.Name == "newNameForVar1");

                        // The same pattern applies to an expression with spaces: isOk and errorMsg
                        // are reset first, and the catch compares the raw numeric status with 210
                        // rather than with a named value.
                        isOk = false;
                        errorMsg = "";
                        try
                        {
                            varObj1.SetExpression("expression with space", "expression with space", false, false, ref errorMsg, false);
                        }
                        catch (Teigha.Runtime.Exception ex)
                        {
                            isOk = true;
                            Assert((int)ex.ErrorStatus == 210);
                        }
                        Assert(isOk, "should catch exception from setexpression with space");

                        // A variable created in this process must have a real action body, not a
                        // proxy.
                        bool is_ProxyBody = varObj1.IsActionBodyAProxy;
                        Assert(!is_ProxyBody);

                        // The test expects no network named "myAssocNetwork" on the current space,
                        // because the earlier one was fetched from the database, so the lookup
                        // must yield ObjectId.Null.
                        instanceId = Teigha.DatabaseServices.AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, false, false, "myAssocNetwork");
                        Assert(instanceId == Teigha.DatabaseServices.ObjectId.Null);

                        // Removes the named network from the space and from the database. A later
                        // database lookup with false as the second argument must then return
                        // ObjectId.Null.
                        Teigha.DatabaseServices.AssocNetwork.RemoveInstanceFromObject(database.CurrentSpaceId, true, "myAssocNetwork");
                        Teigha.DatabaseServices.AssocNetwork.RemoveInstanceFromDatabase(database, true, "myAssocNetwork");

                        instanceId = Teigha.DatabaseServices.AssocNetwork.GetInstanceFromDatabase(database, false, "myAssocNetwork");
                        Assert(instanceId == Teigha.DatabaseServices.ObjectId.Null);

                        // Clean up
                        varObj1.Dispose();
                        varObj2.Dispose();
                        assocNetwork.Dispose();
                    }

                    trans.Commit();
                }
            }

            // reading existing associative network
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, false))
            {
                string dwgFileName = "constraints.dwg";
                database.ReadDwgFile(GetFileForRead(dwgFileName), System.IO.FileShare.Read, false, "");
                using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
                {
                    // Looks up the network named "ACAD_ASSOCNETWORK" on the current space of the
                    // loaded drawing; the file must contain one, as asserted.
                    Teigha.DatabaseServices.ObjectId assocNetworkId = Teigha.DatabaseServices.AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, false, true, "ACAD_ASSOCNETWORK");
                    Assert(assocNetworkId != Teigha.DatabaseServices.ObjectId.Null);
                    using (Teigha.DatabaseServices.AssocNetwork assocNetwork = trans.GetObject(assocNetworkId, Teigha.DatabaseServices.OpenMode.ForRead, false) as Teigha.DatabaseServices.AssocNetwork)
                    {
                        // Null action ids are skipped. Each other action is opened for write
                        // because Erase needs it, and its runtime class is tested before the cast,
                        // so only 2D constraint groups are erased.
                        foreach (Teigha.DatabaseServices.ObjectId actionId in assocNetwork.GetActions)
                        {
                            if (actionId == Teigha.DatabaseServices.ObjectId.Null)
                                continue;
                            Teigha.DatabaseServices.DBObject obj = trans.GetObject(actionId, Teigha.DatabaseServices.OpenMode.ForWrite);
                            if (actionId.ObjectClass.IsDerivedFrom(Teigha.Runtime.RXObject.GetClass(typeof(Teigha.DatabaseServices.Assoc2dConstraintGroup))))
                            {
                                Teigha.DatabaseServices.Assoc2dConstraintGroup constraintGroup = obj as Teigha.DatabaseServices.Assoc2dConstraintGroup;
                                constraintGroup.Erase();
                            }                            
                        }
                    }
                    trans.Commit();
                }
                // Saved under a relative name, so the file goes to the process working directory.
                database.SaveAs("withDeletedConstraints.dwg", Teigha.DatabaseServices.DwgVersion.Current);
            }
        }

        /// <summary>
        /// Returns the persistent-subentity protocol extension registered for the entity's class.
        /// QueryX yields a native pointer, which is zero when no extension is registered, and the
        /// pointer is then wrapped as a managed object. Each failure step is reported through
        /// Assert, with the entity in the message.
        /// </summary>
        private Teigha.DatabaseServices.AssocPersSubentityIdPE GetAssocPersSubentPE(Teigha.DatabaseServices.Entity entity)
        {
            IntPtr pAssocPE = entity.QueryX(Teigha.Runtime.RXObject.GetClass(typeof(Teigha.DatabaseServices.AssocPersSubentityIdPE)));
            if (pAssocPE == IntPtr.Zero)
            {
                TestCore.Assert(false, "Given entity does not support subentityPE: " + entity.ToString());
            }

            Teigha.DatabaseServices.AssocPersSubentityIdPE assocPersPE = Teigha.Runtime.RXObject.Create(pAssocPE, false) as Teigha.DatabaseServices.AssocPersSubentityIdPE;
            if (assocPersPE == null)
            {
                TestCore.Assert(false, "Could not create AssocPersSubentityIdPE for given entity: " + entity.ToString());
            }

            return assocPersPE;
        }

        // Tests AssocPersSubentityIdPE functions
        public void AssocPersSubentityIdPE_Test()
        {
            // Loads a drawing, finds one entity by handle, and logs its edges, faces and vertices
            // as the protocol extension enumerates them. Each one is turned into a temporary
            // entity through GetSubentity.
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, false))
            {
                string dwgFileName = "polyline.dwg";
                database.ReadDwgFile(GetFileForRead(dwgFileName), System.IO.FileShare.Read, false, "");
                using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
                {
                    Teigha.DatabaseServices.ObjectId entId;
                    // The handle is fixed by the test drawing, and the entity it names must exist
                    // there.
                    if (!database.TryGetObjectId(new Teigha.DatabaseServices.Handle(628), out entId))
                    {
                        Assert(false, "Could not find expected objectId in the test file.");
                    }
                    Teigha.DatabaseServices.Entity ent = trans.GetObject(entId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity;

                    // The path has a single element, the entity itself, so each subentity id below
                    // is resolved against this top-level entity.
                    Teigha.DatabaseServices.ObjectId[] path = new Teigha.DatabaseServices.ObjectId[] {ent.ObjectId};
                    Teigha.DatabaseServices.AssocPersSubentityIdPE assocPersPE = GetAssocPersSubentPE(ent);

                    // Each edge is built as a new entity only to print it, then disposed; a null
                    // result is skipped without logging.
                    Teigha.DatabaseServices.SubentityId[] edges = assocPersPE.GetAllSubentities(ent, Teigha.DatabaseServices.SubentityType.Edge);
                    TestCore.WriteToLog("Edges:");
                    foreach (Teigha.DatabaseServices.SubentityId subId in edges)
                    {
                        Teigha.DatabaseServices.FullSubentityPath fsp = new Teigha.DatabaseServices.FullSubentityPath(path, subId);
                        Teigha.DatabaseServices.Entity subEnt = ent.GetSubentity(fsp);
                        if (subEnt != null)
                        {
                            TestCore.WriteToLog("- " + subEnt.ToString());
                            subEnt.Dispose();
                        }
                    }
                    // Faces go through the same steps as edges.
                    Teigha.DatabaseServices.SubentityId[] faces = assocPersPE.GetAllSubentities(ent, Teigha.DatabaseServices.SubentityType.Face);
                    TestCore.WriteToLog("\nFaces: ");
                    foreach (Teigha.DatabaseServices.SubentityId subId in faces)
                    {
                        Teigha.DatabaseServices.FullSubentityPath fsp = new Teigha.DatabaseServices.FullSubentityPath(path, subId);
                        Teigha.DatabaseServices.Entity subEnt = ent.GetSubentity(fsp);
                        if (subEnt != null)
                        {
                            TestCore.WriteToLog("- " + subEnt.ToString());
                            subEnt.Dispose();
                        }
                    }
                    Teigha.DatabaseServices.SubentityId[] vertexes = assocPersPE.GetAllSubentities(ent, Teigha.DatabaseServices.SubentityType.Vertex);
                    TestCore.WriteToLog("\nVertexes:");
                    foreach (Teigha.DatabaseServices.SubentityId subId in vertexes)
                    {
                        Teigha.DatabaseServices.FullSubentityPath fsp = new Teigha.DatabaseServices.FullSubentityPath(path, subId);
                        // Vertex subentities are cast to DBPoint. Any result that is not a point
                        // becomes null and is skipped, and points are logged by their position.
                        Teigha.DatabaseServices.DBPoint vert = ent.GetSubentity(fsp) as Teigha.DatabaseServices.DBPoint;
                        if (vert != null)
                        {
                            TestCore.WriteToLog(String.Format("- Vertex: [{0}, {1}, {2}]", vert.Position.X, vert.Position.Y, vert.Position.Z));
                            vert.Dispose();
                        }
                    }

                    trans.Commit();
                }
            }
        }

        private void AddGeometricalConstraint_Test()
        {
            // Loads a drawing with four lines and gets a network on the current space. It adds a
            // new 2D constraint group in the XY plane, constrains two lines as parallel and two as
            // perpendicular, then evaluates the network and saves.
            using (Teigha.DatabaseServices.Database database = CreateDatabase(false, false))
            {
                string dwgFileName = "lines_for_constraints.dwg";
                database.ReadDwgFile(GetFileForRead(dwgFileName), System.IO.FileShare.Read, false, "");
                using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
                {
                    // Getting the lines in file
                    Teigha.DatabaseServices.Line line1 = null;
                    Teigha.DatabaseServices.Line line2 = null;
                    Teigha.DatabaseServices.Line line3 = null;
                    Teigha.DatabaseServices.Line line4 = null;
                    Teigha.DatabaseServices.ObjectId objId1, objId2, objId3, objId4;
                    // All four handles must resolve. The && chain stops at the first missing one,
                    // and in that case no line is opened.
                    if (database.TryGetObjectId(new Teigha.DatabaseServices.Handle(635), out objId1)
                        && database.TryGetObjectId(new Teigha.DatabaseServices.Handle(636), out objId2)
                        && database.TryGetObjectId(new Teigha.DatabaseServices.Handle(647), out objId3)
                        && database.TryGetObjectId(new Teigha.DatabaseServices.Handle(648), out objId4))
                    {
                        line1 = (Teigha.DatabaseServices.Line)trans.GetObject(objId1, Teigha.DatabaseServices.OpenMode.ForRead);
                        line2 = (Teigha.DatabaseServices.Line)trans.GetObject(objId2, Teigha.DatabaseServices.OpenMode.ForRead);
                        line3 = (Teigha.DatabaseServices.Line)trans.GetObject(objId3, Teigha.DatabaseServices.OpenMode.ForRead);
                        line4 = (Teigha.DatabaseServices.Line)trans.GetObject(objId4, Teigha.DatabaseServices.OpenMode.ForRead);
                    }
                    else
                    {
                        Assert(false, "Could not find expected objectId in the test file.");
                    }
                    // Add an assoc network object to the database
                    Teigha.DatabaseServices.ObjectId instanceId = Teigha.DatabaseServices.AssocNetwork.GetInstanceFromObject(database.CurrentSpaceId, true, true, "ACAD_ASSOCNETWORK");
                    // The network obtained for the current space must not be null before it is
                    // opened.
                    Assert(instanceId != Teigha.DatabaseServices.ObjectId.Null);
                    using (Teigha.DatabaseServices.AssocNetwork assocNetwork = trans.GetObject(instanceId, Teigha.DatabaseServices.OpenMode.ForRead, false) as Teigha.DatabaseServices.AssocNetwork)
                    {
                        // An origin with the X and Y axes gives the XY plane with normal +Z. The
                        // constraint group receives the copy, which may be moved below.
                        Teigha.Geometry.Plane plane = new Teigha.Geometry.Plane(new Teigha.Geometry.Point3d(), new Teigha.Geometry.Vector3d(1.0, 0.0, 0.0), new Teigha.Geometry.Vector3d(0.0, 1.0, 0.0));
                        Teigha.Geometry.Plane orientedToPlane = new Teigha.Geometry.Plane(plane);

                        Teigha.Geometry.Point3d min = database.Extmin;
                        Teigha.Geometry.Point3d max = database.Extmax;
                        // don't do this check if extents is less than 1e8
                        if (min.GetAsVector().Length > 1e8)
                        {
                            // Runs only for far-off drawings. For example, min (3e8, 0, 0) and max
                            // (3e8 + 10, 4, 0) give the center (3e8 + 5, 2, 0), which projects
                            // onto the XY plane unchanged, so the group plane is moved to pass
                            // through it with the same normal.
                            Teigha.Geometry.Point3d center = min + (max - min) / 2.0;
                            Teigha.Geometry.PointOnSurface pointOnPlane = plane.GetClosestPointTo(center);
                            orientedToPlane.Set(pointOnPlane.GetPoint(), plane.Normal);
                        }

                        Teigha.DatabaseServices.ObjectId cgroupId;
                        // The group is added to the database inside a using block, so only the
                        // managed wrapper is disposed once its ObjectId is kept. The group itself
                        // stays in the database and is then added as an action.
                        using (Teigha.DatabaseServices.Assoc2dConstraintGroup cgroup = new Teigha.DatabaseServices.Assoc2dConstraintGroup(orientedToPlane))
                        {
                            cgroupId = database.AddDBObject(cgroup);
                        }
                        assocNetwork.AddAction(cgroupId, true);

                        // Handles the first 2D constraint group met among the actions and then
                        // breaks, so at most one group is constrained.
                        foreach (Teigha.DatabaseServices.ObjectId actionId in assocNetwork.GetActions)
                        {
                            if (actionId == Teigha.DatabaseServices.ObjectId.Null)
                                continue;
                            Teigha.DatabaseServices.DBObject obj = trans.GetObject(actionId, Teigha.DatabaseServices.OpenMode.ForWrite);
                            if (actionId.ObjectClass.IsDerivedFrom(Teigha.Runtime.RXObject.GetClass(typeof(Teigha.DatabaseServices.Assoc2dConstraintGroup))))
                            {
                                Teigha.DatabaseServices.Assoc2dConstraintGroup constraintGroup = (Teigha.DatabaseServices.Assoc2dConstraintGroup)obj;
                                Teigha.DatabaseServices.ConstrainedGeometry[] constrList = constraintGroup.ConstrainedGeometries;
                                // A new group holds no constrained geometry yet.
                                Assert(constrList.Length == 0);
                                // Each path names edge 1 of one line, with the line itself as the
                                // only element of the path.
                                Teigha.DatabaseServices.FullSubentityPath[] paths = new Teigha.DatabaseServices.FullSubentityPath[] {
                                    new Teigha.DatabaseServices.FullSubentityPath(new Teigha.DatabaseServices.ObjectId[] { line1.ObjectId }, new Teigha.DatabaseServices.SubentityId(Teigha.DatabaseServices.SubentityType.Edge, new IntPtr(1))),
                                    new Teigha.DatabaseServices.FullSubentityPath(new Teigha.DatabaseServices.ObjectId[] { line2.ObjectId }, new Teigha.DatabaseServices.SubentityId(Teigha.DatabaseServices.SubentityType.Edge, new IntPtr(1)))
                                };
                                foreach (Teigha.DatabaseServices.FullSubentityPath path in paths)
                                    constraintGroup.AddConstrainedGeometry(path);
                                // Two edge paths must give six constrained geometries, three per
                                // line here, so the group records more than just the edge for each
                                // line.
                                Assert(constraintGroup.ConstrainedGeometries.Length == 6);
                                // The parallel constraint receives the paths. The perpendicular
                                // constraint below receives the ConstrainedGeometry objects
                                // returned by AddConstrainedGeometry, so both overloads are
                                // exercised.
                                constraintGroup.AddGeometricalConstraint(Teigha.DatabaseServices.GeometricalConstraint.ConstraintType.Parallel, paths);
                                // Add some more subentity paths and add a new geom. constraint
                                Teigha.DatabaseServices.FullSubentityPath[] moreSubentities = new Teigha.DatabaseServices.FullSubentityPath[] {
                                    new Teigha.DatabaseServices.FullSubentityPath(new Teigha.DatabaseServices.ObjectId[] { line3.ObjectId }, new Teigha.DatabaseServices.SubentityId(Teigha.DatabaseServices.SubentityType.Edge, new IntPtr(1))),
                                    new Teigha.DatabaseServices.FullSubentityPath(new Teigha.DatabaseServices.ObjectId[] { line4.ObjectId }, new Teigha.DatabaseServices.SubentityId(Teigha.DatabaseServices.SubentityType.Edge, new IntPtr(1)))
                                };
                                Teigha.DatabaseServices.ConstrainedGeometry[] newConstrainedGeometry = new Teigha.DatabaseServices.ConstrainedGeometry[moreSubentities.Length];
                                for (int j = 0; j < moreSubentities.Length; j++)
                                    newConstrainedGeometry[j] = constraintGroup.AddConstrainedGeometry(moreSubentities[j]);
                                constraintGroup.AddGeometricalConstraint(Teigha.DatabaseServices.GeometricalConstraint.ConstraintType.Perpendicular, newConstrainedGeometry);
                                // The two extra lines add another six entries, 6 + 6 = 12.
                                Assert(constraintGroup.ConstrainedGeometries.Length == 12);

                                break;
                            }
                        }

                        // Evaluation runs with no callback object.
                        Teigha.DatabaseServices.AssocEvaluationCallback evaluationCallback = null;
                        assocNetwork.Evaluate(evaluationCallback);
                    }
                    trans.Commit();
                }
                // SaveAs here is the test class's own helper, not a database method.
                SaveAs(database, "withCreatedConstraints.dwg");
            }
        }

        // Tests populating/querying an xdata buffer on an XRecord
        public void XData_Test()
        {
            // Stores one Xrecord holding a single string value under a named key in the named
            // objects dictionary. It then reads the record back by that key and logs each typed
            // value's type code and value.
            using (Teigha.DatabaseServices.Database database = CreateDatabase(true, true))
            {
                using (Teigha.DatabaseServices.Transaction trans = database.TransactionManager.StartTransaction())
                {
                    using (Teigha.DatabaseServices.BlockTableRecord btr = (Teigha.DatabaseServices.BlockTableRecord)database.CurrentSpaceId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                    {
                        Teigha.DatabaseServices.ObjectId objectId = database.NamedObjectsDictionaryId;
                        using (Teigha.DatabaseServices.DBDictionary dict = (Teigha.DatabaseServices.DBDictionary)objectId.GetObject(Teigha.DatabaseServices.OpenMode.ForWrite))
                        {
                            using (Teigha.DatabaseServices.Xrecord xrec = new Teigha.DatabaseServices.Xrecord())
                            {
                                // The buffer holds one entry, an ExtendedDataAsciiString code with
                                // a text value. It becomes the Xrecord's data before the record is
                                // put into the dictionary.
                                Teigha.DatabaseServices.ResultBuffer rb = new Teigha.DatabaseServices.ResultBuffer();

                                // String test. 
                                rb.Add(new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.ExtendedDataAsciiString, "This is some text."));

                                xrec.Data = rb;
                                // SetAt adds the record under this key, and the using block then
                                // disposes only the managed wrapper.
                                dict.SetAt("The record with our values", xrec);
                            }
                            // The same key fetches the record's id, which is opened for read and
                            // cast to Xrecord to get its data back.
                            Teigha.DatabaseServices.ResultBuffer buf =
                                (dict
                                .GetAt("The record with our values")
                                .Open(Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Xrecord).Data;
                            WriteToLog("XData:");
                            {
                                // Logs two lines per value, its type code and then its value, so
                                // the single entry gives the code name followed by the stored
                                // text.
                                Teigha.DatabaseServices.ResultBufferEnumerator iter = buf.GetEnumerator();
                                while (iter.MoveNext())
                                {
                                    Teigha.DatabaseServices.TypedValue tv = iter.Current;
                                    WriteToLog(tv.TypeCode.ToString());
                                    WriteToLog(tv.Value.ToString());
                                }
                            }
                        }
                    }

                    // The commit keeps the Xrecord in the dictionary.
                    trans.Commit();
                }
            }
        }
    }
}
