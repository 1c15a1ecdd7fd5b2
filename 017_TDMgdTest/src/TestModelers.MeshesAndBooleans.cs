/*
 * Tests for solid modeling: converting existing entities to surfaces, building SubDMesh entities
 * with per-vertex colors, normals, texture coordinates and a material, and checking Boolean
 * operations on solids and regions. Each test opens a database, either new or read from a DWG test
 * file, then does its work inside a transaction and commits it. The database then goes to SaveAs
 * with a name prefix. Results are checked with Assert, by comparing exception messages, the class
 * names of created surfaces, the colors of faces, or the IsNull state of operands.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.BoundaryRepresentation;

namespace TD_MgdTest
{
    internal partial class TestModelers : TestCore
    {
        #region Test SUFToSBFSurface

        /// <summary>
        /// Looks up the object at handle and, if it is an Entity, passes it to Surface.CreateFrom,
        /// then appends any resulting surface to the current space. The short class name of the
        /// surface is compared with strType. An exception message is compared with strExMessage
        /// only when something throws. If no exception occurs, strExMessage is never checked.
        /// </summary>
        protected void Surface_CreateFrom(Database database, Teigha.DatabaseServices.Handle handle, string strExMessage, string strType)
        {
            // When TestAux.CheckSpaModeler returns false, the method returns before any Assert, so
            // no expectation is checked at all.
            if (!TestAux.CheckSpaModeler())
            {
                return;
            }

            // Stays empty unless a surface is created and appended. An expected strType of ""
            // therefore covers a missing handle, a non-entity, a null result and a thrown
            // exception alike.
            string strRealClassType = "";

            try
            {
                using( Transaction tr = database.TransactionManager.StartTransaction() )
                {
                    using (BlockTableRecord btrCurrentSpace = (BlockTableRecord)tr.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
                    {
                        ObjectId id;
                        // A handle that is not in the database creates nothing, but the
                        // transaction is still committed and the final Assert still runs with an
                        // empty type name.
                        if (database.TryGetObjectId(handle, out id))
                        {
                            DBObject obj = tr.GetObject(id, OpenMode.ForWrite);

                            // Objects that are not entities are skipped silently, giving the same
                            // result as a null surface.
                            if (obj is Entity)
                            {
                                // May throw. Control then leaves the using blocks before Commit,
                                // so the transaction is disposed uncommitted and this call adds
                                // nothing to the drawing.
                                Surface sur = Surface.CreateFrom((Entity)obj);

                                if (sur != null)
                                {
                                    btrCurrentSpace.AppendEntity(sur);
                                    tr.AddNewlyCreatedDBObject(sur, true);

                                    // The full runtime type name goes to the log before the
                                    // namespace is stripped on the next line.
                                    strRealClassType = sur.GetType().ToString();
                                    WriteLine("Handle {0} has been created {1}", handle, strRealClassType);
                                    // Removes everything up to and including the last dot. For
                                    // example, a full name "A.B.ExtrudedSurface" has its last dot
                                    // at index 3, so 4 characters are removed and
                                    // "ExtrudedSurface" remains.
                                    strRealClassType = strRealClassType.Remove(0, strRealClassType.LastIndexOf(".")+1);
                                }
                                else
                                {
                                    WriteLine("Handle {0} surface has not been created", handle);
                                }
                            }
                        }
                    }

                    // Each helper call has its own transaction, so a failure on one handle does
                    // not roll back surfaces committed for earlier handles.
                    tr.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Assert(ex.Message == strExMessage);
            }

            // Runs after an exception as well. A case that expects an exception must also expect
            // an empty type name, as every "eInvalidInput" case below does.
            Assert(strRealClassType == strType); 
        }



        /// <summary>
        /// Reads CreateFrom.dwg and runs the surface conversion once per handle, with one of three
        /// expected outcomes. Either a surface of the named class is created, or nothing is created
        /// and nothing throws, or the call throws "eInvalidInput". All successful conversions are
        /// saved together at the end.
        /// </summary>
        public void SurfaceCreateFrom_10003_Test()
        {
            string strFilePath = GetFileForRead("CreateFrom.dwg");

            using (Database db = CreateDatabase(false, !SharedMtgTest))
            {
                // Opens the drawing with full sharing, no code page conversion and an empty
                // password.
                db.ReadDwgFile(strFilePath, FileOpenMode.OpenForReadAndAllShare, false, "");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x1B5L), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x1B6L), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x1D6L), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x211L), "", "ExtrudedSurface");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x1E6L), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x1EDL), "", "ExtrudedSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x3A4L), "", "ExtrudedSurface");

                // Expects no surface and no exception: the object either is missing, is not an
                // entity, or yields a null surface.
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x1FBL), "", "");
                // Expects Surface.CreateFrom, or a step after it, to throw with the message
                // "eInvalidInput".
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x408L), "eInvalidInput", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x407L), "", "ExtrudedSurface");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x244L), "eInvalidInput", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x24BL), "", "ExtrudedSurface");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x26AL), "", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x272L), "", "");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x282L), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x2AAL), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x2CCL), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x2DDL), "", "ExtrudedSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x38FL), "", "PlaneSurface");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x2FCL), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x303L), "", "PlaneSurface");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x322L), "eInvalidInput", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x329L), "eInvalidInput", "");

                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x338L), "", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x33FL), "", "");

                // Expects the runtime type to be the base Surface class itself, not a derived
                // surface type.
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x3D1L), "", "Surface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x37DL), "", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x3D6L), "", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x3D8L), "", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x3D9L), "", "PlaneSurface");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x3E3L), "", "");
                Surface_CreateFrom(db, new Teigha.DatabaseServices.Handle(0x41CL), "", "");

                // Called only after every helper call has committed its own transaction, so the
                // saved file holds all surfaces created above.
                SaveAs(db, string.Format("SurfaceCreateFrom_10003_")); 
            }
        }

        #endregion
        
        #region Test for SubDMesh
        /// <summary>
        /// Builds a unit square in the XY plane from two triangles, moves it by mod, and assigns
        /// the material at handle 0x1AB plus the caller's per-vertex texture coordinates. The face
        /// list is a sequence of groups, each a vertex count followed by that many indices.
        /// "3,0,1,2" and "3,0,2,3" are two triangles sharing the diagonal from vertex 0 to vertex
        /// 2.
        /// </summary>
        private void PlainSubDMesh(BlockTableRecord btr, Transaction ta, Matrix3d mod, Point3dCollection vertexTextureArrayColl)
        {
            Point3dCollection vertices = new Point3dCollection();
            vertices.Add(new Point3d(0.0, 0.0, 0.0));
            vertices.Add(new Point3d(1.0, 0.0, 0.0));
            vertices.Add(new Point3d(1.0, 1.0, 0.0));
            vertices.Add(new Point3d(0.0, 1.0, 0.0));
            Int32Collection faces = new Int32Collection(new int[] { 3,0,1,2,
                                                                    3,0,2,3 });

            SubDMesh mesh = new SubDMesh();
            // The mesh is appended and registered with the transaction before its geometry and
            // properties are set, so the later assignments act on an entity that already belongs
            // to the database.
            btr.AppendEntity(mesh);
            ta.AddNewlyCreatedDBObject(mesh, true);
            // The last argument is the smoothing level. At 0, the mesh is used as given, with no
            // subdivision.
            mesh.SetSubDMesh(vertices, faces, 0);
            // Applied after the geometry is set, so the mesh moves while the vertices collection
            // still holds the square at the origin.
            mesh.TransformBy(mod);
            // Looks up an existing object by handle without creating one. Callers in this file use
            // the method only on a database read from TemplateWithImageMaterial.dwg.
            mesh.MaterialId = btr.Database.GetObjectId(false, new Handle(0x1AB), 0);
            // The caller supplies four points, one per vertex, in the same order as the vertices
            // above.
            mesh.VertexTextureArray = vertexTextureArrayColl;
        }
        /// <summary>
        /// Builds a square tube along Z from 16 vertices and 16 quads. The outer side is dWidth,
        /// the wall is dThickness thick, and the length along Z is dLenght. Vertices 0–7 are the
        /// outer box corners; 8–11 are the inner square at z=0, and 12–15 are the inner square at
        /// z=dLenght. The inner square spans dThickness to dWidth−dThickness on both axes, so it
        /// only has positive size while dThickness is less than dWidth/2.
        /// </summary>
        private void SubDMeshTube(BlockTableRecord btr, double dLenght, double dWidth, double dThickness, Transaction ta)
        {
            Point3dCollection vertices = new Point3dCollection();
            vertices.Add(new Point3d(0.0, 0.0, 0.0));
            vertices.Add(new Point3d(dWidth, 0.0, 0.0));
            vertices.Add(new Point3d(dWidth, 0.0, dLenght));
            vertices.Add(new Point3d(0.0, 0.0, dLenght));

            vertices.Add(new Point3d(dWidth, dWidth, 0.0));
            vertices.Add(new Point3d(dWidth, dWidth, dLenght));
            vertices.Add(new Point3d(0.0, dWidth, 0.0));
            vertices.Add(new Point3d(0.0, dWidth, dLenght));

            vertices.Add(new Point3d(dThickness, dThickness, 0.0));
            vertices.Add(new Point3d(dWidth - dThickness, dThickness, 0.0));
            vertices.Add(new Point3d(dWidth - dThickness, dWidth - dThickness, 0.0));
            vertices.Add(new Point3d(dThickness, dWidth - dThickness, 0.0));

            vertices.Add(new Point3d(dThickness, dThickness, dLenght));
            vertices.Add(new Point3d(dWidth - dThickness, dThickness, dLenght));
            vertices.Add(new Point3d(dWidth - dThickness, dWidth - dThickness, dLenght));
            vertices.Add(new Point3d(dThickness, dWidth - dThickness, dLenght));

            // Four groups of four quads, each group "4" followed by four vertex indices. The first
            // group is the outer walls, such as 0,1,2,3 on y=0. The second is the bottom ring at
            // z=0 joining outer edges to inner edges, such as 0,8,9,1. The third is the top ring
            // at z=dLenght, such as 3,12,13,2. The fourth is the inner walls, such as 8,9,13,12.
            Int32Collection faces = new Int32Collection(new int[] { 4, 0, 1, 2, 3,
                                                                       4, 1, 2, 5, 4,
                                                                       4, 4, 5, 7, 6,
                                                                       4, 6, 7, 3, 0,
                                                                       4, 0, 8, 9, 1,
                                                                       4, 1, 9, 10, 4,
                                                                       4, 4, 10, 11, 6,
                                                                       4, 6, 11, 8, 0,
                                                                       4, 3, 12, 13, 2,
                                                                       4, 2, 13, 14, 5,
                                                                       4, 5, 14, 15, 7,
                                                                       4, 7, 15, 12, 3,
                                                                       4, 8, 9, 13, 12,
                                                                       4, 9, 10, 14, 13,
                                                                       4, 10, 11, 15, 14,
                                                                       4, 11, 8, 12, 15 });

            SubDMesh mesh = new SubDMesh();
            btr.AppendEntity(mesh);
            ta.AddNewlyCreatedDBObject(mesh, true);
            // Unlike PlainSubDMesh, this mesh gets no transform, material or texture coordinates.
            mesh.SetSubDMesh(vertices, faces, 0);

        }
        /// <summary>
        /// Produces four drawings. The first is a unit cube with per-vertex colors in a database
        /// that reads no file. The second is the same cube in the image-material template with a
        /// material, normals, texture coordinates and colors. The third holds three textured
        /// squares in the template, and the fourth is a tube in a database that reads no file.
        /// </summary>
        public void SubDMesh_Material_Test()
        {
            // Eight colors, one for each cube vertex, matched to the vertices by position in the
            // array.
            EntityColor[] colorArray = new EntityColor[]{ new EntityColor(255, 0, 0),
                                                          new EntityColor(0, 0 ,0),
                                                          new EntityColor(0, 255, 0),
                                                          new EntityColor(0, 0, 255),
                                                          new EntityColor(255, 0, 255),
                                                          new EntityColor(255, 255, 0),
                                                          new EntityColor(255, 0, 128),
                                                          new EntityColor(255, 255, 128)};
            Point3dCollection vertices = new Point3dCollection();
            vertices.Add(new Point3d( 0.0,  0.0,  0.0));
            vertices.Add(new Point3d( 1.0,  0.0,  0.0));
            vertices.Add(new Point3d( 1.0,  1.0,  0.0));
            vertices.Add(new Point3d( 0.0,  1.0,  0.0));
            vertices.Add(new Point3d( 0.0,  0.0,  1.0));
            vertices.Add(new Point3d( 1.0,  0.0,  1.0));
            vertices.Add(new Point3d( 1.0,  1.0,  1.0));
            vertices.Add(new Point3d( 0.0,  1.0,  1.0));
            // Six quads, one per cube face, each given as the count 4 followed by four indices
            // into the eight vertices.
            Int32Collection faces = new Int32Collection(new int[] { 4, 3, 2, 1, 0,
                                                                    4, 2, 6, 5, 1,
                                                                    4, 6, 7, 4, 5,
                                                                    4, 3, 0, 4, 7,
                                                                    4, 7, 6, 2, 3,
                                                                    4, 5, 4, 0, 1
                                                                    });

            string strSavingPath1;
            // No DWG is read into this database; the cube goes straight into its model space.
            using (Database dbTest = CreateDatabase(true, true))
            {
                using (Transaction tr = dbTest.TransactionManager.StartTransaction())
                {
                    using (BlockTable bt = (BlockTable)tr.GetObject(dbTest.BlockTableId, OpenMode.ForRead, false))
                    {
                        using (BlockTableRecord curSpace = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            SubDMesh mesh = new SubDMesh();
                            curSpace.AppendEntity(mesh);
                            tr.AddNewlyCreatedDBObject(mesh, true);
                            mesh.SetSubDMesh(vertices, faces, 0);

                            // Set after SetSubDMesh, when the mesh has the eight vertices that the
                            // eight colors pair with.
                            mesh.VertexColorArray = colorArray;
                        }
                    }
                    tr.Commit();
                }
                strSavingPath1 = SaveAs(dbTest, string.Format("SubDMesh_VertColor_"));
            }

            string strFilePath2 = GetFileForRead("TemplateWithImageMaterial.dwg");
            using (Database dbTest = CreateDatabase(false, !SharedMtgTest))
            {
                // The template is read so that handle 0x1AB, used below as the material, refers to
                // an object in this database.
                dbTest.ReadDwgFile(strFilePath2, FileOpenMode.OpenForReadAndAllShare, false, "");
                using (Transaction tr = dbTest.TransactionManager.StartTransaction())
                {
                    using (BlockTable bt = (BlockTable)tr.GetObject(dbTest.BlockTableId, OpenMode.ForRead, false))
                    {
                        using (BlockTableRecord curSpace = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            SubDMesh mesh = new SubDMesh();
                            curSpace.AppendEntity(mesh);
                            tr.AddNewlyCreatedDBObject(mesh, true);
                            mesh.SetSubDMesh(vertices, faces, 0);

                            ObjectId id = dbTest.GetObjectId(false, new Handle(0x1AB), 0);
                            mesh.MaterialId = id;

                            // Reads back the mesh data and logs the vertices, faces and edges.
                            // numVer, which is 8 for this cube, sizes the texture and normal
                            // arrays built next.
                            Point3dCollection meshVertices = mesh.Vertices;
                            Vector3dCollection verteNormals = mesh.VertexNormalArray;
                            int numVer = mesh.NumberOfVertices;

                            foreach (Point3d point in meshVertices)
                            {
                                WriteLine("{0}", point);
                            }
                            Int32Collection meshFaceArray = mesh.FaceArray;
                            WriteLine("FaceArray");
                            foreach (int val in meshFaceArray)
                            {
                                WriteLine("{0}", val);
                            }

                            Int32Collection meshEdgeArray = mesh.EdgeArray;
                            WriteLine("EdgeArray");
                            foreach (int val in meshEdgeArray)
                            {
                                WriteLine("{0}", val);
                            }

                            Point3dCollection texturesColl = new Point3dCollection();
                            for(int i=0; i<numVer; ++i)
                            {
                                // Gives vertex i the texture point (0.1+0.1·i, 0.1+0.1·i, 0). For
                                // example, i=0 gives (0.1, 0.1, 0) and i=7 gives (0.8, 0.8, 0).
                                texturesColl.Add(new Point3d(0.1+0.1*(double)i, 0.1 + 0.1 * (double)i, 0.0));
                            }

                            Vector3dCollection normalsColl = new Vector3dCollection();
                            for (int i = 0; i<numVer; ++i)
                            {
                                // Every vertex normal is set to +Z, including those on the cube's
                                // vertical faces.
                                normalsColl.Add(Vector3d.ZAxis);
                            }

                            // All three per-vertex arrays are assigned after the material, each
                            // with numVer entries.
                            mesh.VertexNormalArray = normalsColl;
                            mesh.VertexTextureArray = texturesColl;
                            mesh.VertexColorArray = colorArray;
                        }
                    }
                    tr.Commit();
                }
                SaveAs(dbTest, string.Format("SubDMesh_Material_VertText_"));
            }

            // Reads the template again and places three textured unit squares at x offsets 18, 19
            // and 20. Each square uses a different mapping of texture coordinates to its four
            // vertices.
            using (Database dbTest = CreateDatabase(false, !SharedMtgTest))
            {
                dbTest.ReadDwgFile(strFilePath2, FileOpenMode.OpenForReadAndAllShare, false, "");
                using (Transaction tr = dbTest.TransactionManager.StartTransaction())
                {
                    using (BlockTable bt = (BlockTable)tr.GetObject(dbTest.BlockTableId, OpenMode.ForRead, false))
                    {
                        using (BlockTableRecord curSpace = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            Point3dCollection texCollection = new Point3dCollection();
                            texCollection.Clear();
                            // Vertices 0–3 get (0,3), (3,3), (3,0) and (0,0): texture coordinates
                            // spanning 0 to 3 on both axes, with v reversed relative to the vertex
                            // y values.
                            texCollection.Add(new Point3d(0,3,0));
                            texCollection.Add(new Point3d(3,3,0));
                            texCollection.Add(new Point3d(3,0,0));
                            texCollection.Add(new Point3d(0,0,0));
                            // The collection is cleared and refilled after this call for the next
                            // square.
                            PlainSubDMesh(curSpace, tr, Matrix3d.Displacement(new Vector3d(18,0,0)), texCollection);

                            texCollection.Clear();
                            // Each point is (3−u, 3−v) of the previous mapping, so (0,3) becomes
                            // (3,0): the same layout turned by 180 degrees.
                            texCollection.Add(new Point3d(3, 0, 0));
                            texCollection.Add(new Point3d(0, 0, 0));
                            texCollection.Add(new Point3d(0, 3, 0));
                            texCollection.Add(new Point3d(3, 3, 0));
                            PlainSubDMesh(curSpace, tr, Matrix3d.Displacement(new Vector3d(19, 0, 0)), texCollection);

                            texCollection.Clear();
                            // The first mapping scaled down to the range 0 to 1.
                            texCollection.Add(new Point3d(0, 1, 0));
                            texCollection.Add(new Point3d(1, 1, 0));
                            texCollection.Add(new Point3d(1, 0, 0));
                            texCollection.Add(new Point3d(0, 0, 0));
                            PlainSubDMesh(curSpace, tr, Matrix3d.Displacement(new Vector3d(20, 0, 0)), texCollection);

                        }
                    }
                    tr.Commit();
                }
                SaveAs(dbTest, string.Format("SubDMesh_Plains_VertText_"));
            }

            //tube
            using (Database dbTest = CreateDatabase(true, true))
            {
                using (Transaction tr = dbTest.TransactionManager.StartTransaction())
                {
                    using (BlockTable bt = (BlockTable)tr.GetObject(dbTest.BlockTableId, OpenMode.ForRead, false))
                    {
                        using (BlockTableRecord curSpace = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false))
                        {
                            // Builds a tube 4 long with an outer side of 2 and walls 0.5 thick, so
                            // the inner square runs from 0.5 to 1.5.
                            SubDMeshTube(curSpace, 4.0, 2.0, 0.5, tr);
                        }
                    }
                    tr.Commit();
                }
                SaveAs(dbTest, string.Format("SubDMesh_Tube_"));
            }
        }
        #endregion
        #region Test for BooleanOperationColor

        /// <summary>
        /// The first part reads Color_Boxes.dwg and, for two pairs of solids, unites each pair. The
        /// merged solid must then report different colors for faces 1 and 11. The second part
        /// checks, with Asserts on IsNull, what happens to both operands when Boolean operations
        /// involve empty solids and regions.
        /// </summary>
        private void BooleanOperationColor_10746_Test()
        {
            string strFilePath = GetFileForRead("Color_Boxes.dwg");

            using (Database db = CreateDatabase(false, true))
            {
                // This overload takes a System.IO.FileShare value instead of FileOpenMode.
                db.ReadDwgFile(strFilePath, System.IO.FileShare.Read, false, "");

                // Only the drawing-based part depends on this check. The solid and region checks
                // further below run either way.
                if (TestAux.CheckSpaModeler())
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        // Both ids name faces, with indices 1 and 11. They are applied to the
                        // merged solid after the union.
                        SubentityId areaId = new SubentityId(SubentityType.Face, (IntPtr)1);
                        SubentityId edgeId = new SubentityId(SubentityType.Face, (IntPtr)11);

                        ObjectId id1, id2;

                        if (db.TryGetObjectId(new Teigha.DatabaseServices.Handle(0x234L), out id1) &&
                            db.TryGetObjectId(new Teigha.DatabaseServices.Handle(0x241L), out id2))
                        {
                            Solid3d solid1 = tr.GetObject(id1, OpenMode.ForWrite) as Solid3d;

                            try
                            {
                                // Before the union, reading this face color either succeeds, which
                                // is not checked further, or throws. If it throws, the message
                                // must be "eNotApplicable".
                                Color col1 = solid1.GetSubentityColor(areaId);
                            }
                            catch(System.Exception ex)
                            {
                                Assert(ex.Message == "eNotApplicable");
                            }

                            Solid3d solid2 = tr.GetObject(id2, OpenMode.ForWrite) as Solid3d;

                            try
                            {
                                Color col2 = solid2.GetSubentityColor(areaId);
                            }
                            catch(System.Exception ex)
                            {
                                Assert(ex.Message == "eNotApplicable");
                            }

                            // Merges solid2 into solid1. The Assert below then needs faces 1 and
                            // 11 of the merged solid1 to carry different colors, which depends on
                            // the colors stored in Color_Boxes.dwg.
                            solid1.BooleanOperation(BooleanOperationType.BoolUnite, solid2);

                            Color col1_new = solid1.GetSubentityColor(areaId);
                            Color col2_new = solid1.GetSubentityColor(edgeId);
                            Assert(col2_new != col1_new);
                        }

                        // The second pair repeats the same read, unite and compare sequence with
                        // other handles, in the same transaction.
                        if (db.TryGetObjectId(new Handle(0x24E), out id1) &&
                            db.TryGetObjectId(new Handle(0x25B), out id2))
                        {
                            Solid3d solid1 = tr.GetObject(id1, OpenMode.ForWrite) as Solid3d;

                            try
                            {
                                Color col1 = solid1.GetSubentityColor(areaId);
                            }
                            catch (System.Exception ex)
                            {
                                Assert(ex.Message == "eNotApplicable");
                            }

                            Solid3d solid2 = tr.GetObject(id2, OpenMode.ForWrite) as Solid3d;


                            try
                            {
                                Color col2 = solid2.GetSubentityColor(areaId);
                            }
                            catch (System.Exception ex)
                            {
                                Assert(ex.Message == "eNotApplicable");
                            }

                            solid1.BooleanOperation(BooleanOperationType.BoolUnite, solid2);

                            Color col1_new = solid1.GetSubentityColor(areaId);
                            Color col2_new = solid1.GetSubentityColor(edgeId);
                            Assert(col2_new != col1_new);
                        }

                        tr.Commit();
                    }

                    string strSavingPath1 = SaveAs(db, string.Format("BooleanOperationColor_10746_Unite_")); 
                }

            }

            // Checks the rules that the Asserts below encode, first for Solid3d and then for
            // Region. The argument is empty after every operation. The target stays non-empty only
            // for a union that involves a non-empty operand, or for subtracting an empty operand
            // from a non-empty target. Intersecting with an empty operand empties both operands.
            using (Database db = CreateDatabase(true, true))
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Opened for write but given no entities. None of the solids or regions below
                    // is appended, so each one is disposed explicitly.
                    BlockTableRecord curSpace = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
                    
                    try
                    {
                        //Solid
                        Solid3d box1 = new Solid3d();
                        box1.CreateBox(2, 2, 2);
                        Assert(!box1.IsNull);
                        Solid3d box2 = new Solid3d();
                        Assert(box2.IsNull);

                        // Intersecting an empty solid with a 2×2×2 box leaves the target empty and
                        // also empties the box passed in.
                        box2.BooleanOperation(BooleanOperationType.BoolIntersect, box1);

                        Assert(box1.IsNull);
                        Assert(box2.IsNull);

                        Solid3d box1_1 = new Solid3d();
                        box1_1.CreateBox(2, 2, 2);
                        Assert(!box1_1.IsNull);

                        // box2 is reused while empty. Uniting it with a box moves the box's body
                        // into box2 and empties box1_1.
                        box2.BooleanOperation(BooleanOperationType.BoolUnite, box1_1);
                        Assert(!box2.IsNull);
                        Assert(box1_1.IsNull);

                        Solid3d box1_2 = new Solid3d();
                        box1_2.CreateBox(2, 2, 2);
                        Assert(!box1_2.IsNull);

                        // box1_1 is already empty after the union above, so subtracting from it
                        // leaves it empty and still empties box1_2.
                        box1_1.BooleanOperation(BooleanOperationType.BoolSubtract, box1_2);
                        Assert(box1_1.IsNull);
                        Assert(box1_2.IsNull);

                        box1.Dispose();
                        box2.Dispose();
                        box1_1.Dispose();
                        box1_2.Dispose();

                        Solid3d box3 = new Solid3d();
                        box3.CreateBox(2, 2, 2);
                        Assert(!box3.IsNull);

                        Solid3d box4 = new Solid3d();
                        Assert(box4.IsNull);

                        // box4 was never given a body. Subtracting it leaves box3 intact.
                        box3.BooleanOperation(BooleanOperationType.BoolSubtract, box4);

                        Assert(box4.IsNull);
                        Assert(!box3.IsNull);

                        box3.Dispose();

                        box3 = new Solid3d();
                        box3.CreateBox(2, 2, 2);
                        Assert(!box3.IsNull);

                        // A fresh box united with the still-empty box4 keeps its body.
                        box3.BooleanOperation(BooleanOperationType.BoolUnite, box4);

                        Assert(box4.IsNull);
                        Assert(!box3.IsNull);

                        box3.Dispose();
                        box3 = new Solid3d();
                        box3.CreateBox(2, 2, 2);
                        Assert(!box3.IsNull);

                        // Intersecting a box with the empty box4 empties box3 as well.
                        box3.BooleanOperation(BooleanOperationType.BoolIntersect, box4);

                        Assert(box4.IsNull);
                        Assert(box3.IsNull);

                        box3.Dispose();
                        box4.Dispose();

                        //Region
                        Circle circe = new Circle(new Point3d(10, 3, 12.5), Vector3d.ZAxis, 1);

                        DBObjectCollection lCollection = new DBObjectCollection();
                        lCollection.Add(circe);

                        // CreateFromCurves returns a collection; its first element is the single
                        // region bounded by the circle.
                        Region reg1 = Region.CreateFromCurves(lCollection)[0] as Region;
                        Assert(!reg1.IsNull);

                        Region reg2 = new Region();
                        Assert(reg2.IsNull);

                        reg2.BooleanOperation(BooleanOperationType.BoolIntersect, reg1);

                        Assert(reg1.IsNull);
                        Assert(reg2.IsNull);

                        reg1 = Region.CreateFromCurves(lCollection)[0] as Region;
                        Assert(!reg1.IsNull);

                        reg2.BooleanOperation(BooleanOperationType.BoolUnite, reg1);

                        Assert(!reg2.IsNull);
                        Assert(reg1.IsNull);

                        DBObjectCollection lCollection2 = Region.CreateFromCurves(lCollection);
                        Region reg3 = lCollection2[0] as Region;

                        Assert(!reg3.IsNull);

                        // reg1 was emptied by the union above, so this subtraction leaves reg1
                        // empty and empties reg3.
                        reg1.BooleanOperation(BooleanOperationType.BoolSubtract, reg3);

                        Assert(reg3.IsNull);
                        Assert(reg1.IsNull);

                        lCollection2[0].Dispose();
                        lCollection2.Dispose();

                        reg2.Dispose();
                        reg3.Dispose();

                        DBObjectCollection lCollection3 = Region.CreateFromCurves(lCollection);
                        Region reg4 = lCollection3[0] as Region;
                        Assert(!reg4.IsNull);

                        Region reg5 = new Region();
                        Assert(reg5.IsNull);

                        // Subtracting the empty reg5 from a circle region keeps reg4 non-empty.
                        reg4.BooleanOperation(BooleanOperationType.BoolSubtract, reg5);

                        Assert(!reg4.IsNull);
                        Assert(reg5.IsNull);

                        reg4.Dispose();
                        lCollection3.Dispose();

                        DBObjectCollection lCollection4 = Region.CreateFromCurves(lCollection);
                        reg4 = lCollection4[0] as Region;
                        Assert(!reg4.IsNull);

                        // reg5 is still empty; uniting it into a fresh circle region leaves reg4
                        // non-empty.
                        reg4.BooleanOperation(BooleanOperationType.BoolUnite, reg5);

                        Assert(reg5.IsNull);
                        Assert(!reg4.IsNull);

                        reg4.Dispose();
                        lCollection4.Dispose();


                        DBObjectCollection lCollection5 = Region.CreateFromCurves(lCollection);
                        reg4 = lCollection5[0] as Region;
                        Assert(!reg4.IsNull);

                        // Intersecting with the still-empty reg5 leaves reg4 empty as well.
                        reg4.BooleanOperation(BooleanOperationType.BoolIntersect, reg5);

                        Assert(reg5.IsNull);
                        Assert(reg4.IsNull);

                        lCollection5.Dispose();

                        reg5.Dispose();
                        reg4.Dispose();

                        tr.Commit();
                    }
                    finally
                    {
                        // Runs even when an Assert or Boolean operation throws, so the current
                        // space object opened for write is always disposed.
                        if (curSpace != null)
                            curSpace.Dispose();
                    }
                }

                // Saves the database whose current space was opened for write and left without the
                // test solids or regions.
                string strSavingPath1 = SaveAs(db, string.Format("BooleanOperationColor_10746_")); 
            }
        }

        #endregion
    }
}
