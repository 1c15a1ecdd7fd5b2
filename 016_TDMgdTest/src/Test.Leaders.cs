/*
 * Exercises the Teigha .NET drawing-database API on leaders, multileaders, construction lines,
 * polygon meshes and polyface meshes. Each test creates a fresh database with CreateDatabase or
 * reads one from a DWG file. It then adds new entities to a space record, and most do this inside
 * a transaction that registers each entity through AddNewlyCreatedDBObject. Each test sets
 * properties and reads them back, writing the values with WriteLine and checking some with Assert.
 * Most tests commit and then write the drawing through SaveAs under a file-name prefix. PolyMesh
 * builds a polygon mesh from a generated vertex grid.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using Teigha.Runtime;
using Teigha.Geometry;
using Teigha.DatabaseServices;

namespace TD_MgdTest
{
  internal partial class Test : TestCore
  {
    /// <summary>
    /// Builds two leaders in the current space of one new database, changing the first one's
    /// vertices, dimension overrides, dimension style and annotation while it stays open for write.
    /// </summary>
    private void LeaderTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        TransactionManager tm = db.TransactionManager;
        using (Transaction trans = tm.StartTransaction())
        {
          using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
          {
            ObjectId id;
          
            // The leader is appended to the space and registered with the transaction before any
            // vertex is added, so every later edit applies to a database-resident object that the
            // commit keeps.
            Leader leader = new Leader();
            btr.AppendEntity(leader);
            tm.AddNewlyCreatedDBObject(leader, true);
            leader.AppendVertex(new Point3d(0, 0, 0));
            leader.AppendVertex(new Point3d(10, 10, 0));
            leader.AppendVertex(new Point3d(15, 10, 0));
            // The three vertices are (0,0,0), (10,10,0) and (15,10,0), so NumVertices prints 3 and
            // FirstVertex and LastVertex print the two ends.
            leader.IsSplined = true;
            WriteLine("Leader.IsSplined = {0}", leader.IsSplined);
            WriteLine("Leader.HasHookLine = {0}", leader.HasHookLine);
            WriteLine("Leader.Normal = {0}", leader.Normal.ToString());
            WriteLine("Leader.NumVertices = {0}", leader.NumVertices);
            WriteLine("Leader.FirstVertex = {0}", leader.FirstVertex.ToString());
            WriteLine("Leader.LastVertex = {0}", leader.LastVertex.ToString());
            // The Dim* setters store per-entity overrides of dimension variables, which the
            // following lines read back from the same leader.
            leader.Dimasz = 1.4;
            leader.Dimclrd = Teigha.Colors.Color.FromRgb(255, 0, 0);
            leader.Dimgap = 0.3;
            WriteLine("Leader.Dimasz = {0}", leader.Dimasz);
            WriteLine("Leader.Dimclrd = {0}", leader.Dimclrd);
            WriteLine("Leader.Dimgap = {0}", leader.Dimgap);
            leader.Dimsah = true;
            leader.Dimscale = 0.4;
            WriteLine("Leader.Dimsah = {0}", leader.Dimsah);
            WriteLine("Leader.Dimscale = {0}", leader.Dimscale);
            leader.Dimtad = 2;
            WriteLine("Leader.Dimtad = {0}", leader.Dimtad);
            // A new dimension style record is added to the style table, and Add returns its
            // ObjectId; assigning that id to the leader and asserting equality checks the round
            // trip.
            using (DimStyleTableRecord ds = new DimStyleTableRecord())
            {
              ds.Name = "TestDimStyleName";
              id = db.DimStyleTableId;
              using (DimStyleTable dsTable = (DimStyleTable)id.GetObject(OpenMode.ForWrite))
              {
                ObjectId idDimStyle = dsTable.Add(ds);
                leader.DimensionStyle = idDimStyle;
                Assert(idDimStyle == leader.DimensionStyle);
                using (TextStyleTable tsTable = (TextStyleTable)db.TextStyleTableId.GetObject(OpenMode.ForRead))
                {
                  // Dimsah is set on the style record after it has been added, while the style
                  // table is still open for write.
                  ds.Dimsah = true;
                }
              }
            }
            //--------------------------------
            String dimStyleName = leader.DimensionStyleName; // read dimension style name from database
            // Dimtxt is set after the new dimension style has been assigned, so the asserted value
            // is the leader's own override.
            leader.Dimtxt = 2;
            Assert(leader.Dimtxt == 2);// override Dimtxt defined by leader's DimensionStyle
            
            leader.Dimlwd = LineWeight.LineWeight015;
            WriteLine("Leader.Dimlwd = {0}", leader.Dimlwd.ToString());
            
            WriteLine("Leader.AnnotationType = {0}", leader.AnnoType);
            WriteLine("Leader.AnnoWidth = {0}", leader.AnnoWidth);
            WriteLine("Leader.AnnoHeight = {0}", leader.AnnoHeight);
            
            // Vertex edit trace: removing the last vertex leaves (0,0,0),(10,10,0); appending
            // gives a third at (16,10,0); SetVertexAt(2) turns it into (20,12,0); vertex 1 is set
            // to (20,12,0) and then to (0,0,0). VertexAt(2) therefore prints (20,12,0).
            leader.RemoveLastVertex();
            leader.AppendVertex(new Point3d(16, 10, 0));
            leader.SetVertexAt(2, new Point3d(20, 12, 0));
            leader.SetVertexAt(1, new Point3d(20, 12, 0));
            leader.SetVertexAt(1, new Point3d(0, 0, 0));
            WriteLine("Leader.VertexAt(2) = {0}", leader.VertexAt(2).ToString());
            DimStyleTableRecord dimStyle = db.GetDimstyleData(); // as Leader has its own dimstyle data, discard the data read
            leader.SetDimstyleData(dimStyle); // write new dimstyle data
            leader.HasArrowHead = true;
            WriteLine("Leader.HasArrowHead = {0}", leader.HasArrowHead);
            // AddMText returns the id of an MText created in the same space and transaction; the
            // leader refers to the annotation by that id, and the assert checks it was stored.
            ObjectId idMText = this.AddMText(tm, btr, "LeaderTest MText");
            leader.Annotation = idMText;
            Assert(idMText == leader.Annotation);
            leader.AnnotationOffset = new Vector3d(1.0, 2.0, 0.0);
            WriteLine("Leader.AnnotationOffset = {0}", leader.AnnotationOffset.ToString());

            // The second leader gets only three vertices and keeps its default properties; its
            // points lie 10 units along X from the first leader's starting points.
            Leader leader2 = new Leader();
            btr.AppendEntity(leader2);
            tm.AddNewlyCreatedDBObject(leader2, true);
            leader2.AppendVertex(new Point3d(10, 0, 0));
            leader2.AppendVertex(new Point3d(20, 10, 0));
            leader2.AppendVertex(new Point3d(25, 10, 0));
          }
          trans.Commit();
        }
        // The transaction is committed before it is disposed, so the drawing is saved with the leaders.
        SaveAs(db, "LeaderTest_");
      }
    }
        
    /// <summary>
    /// Runs in two parts with separate databases: the first posts a style and a multileader without
    /// an explicit transaction; the second builds an MText-content multileader inside a transaction
    /// in model space.
    /// </summary>
    private void MLeaderTest()
    {
        using (Database db = CreateDatabase(true, true))
        {
            using (MLeader mLeader = new MLeader())
            {
                using (MLeaderStyle mStyle = new MLeaderStyle())
                {
                    // PostMLeaderStyleToDb adds the style under the given name and returns its
                    // ObjectId, which becomes the multileader's style.
                    mLeader.MLeaderStyle = mStyle.PostMLeaderStyleToDb(db, "SimleStyle");
                    mLeader.DoglegLength = 10;
                    // Three leader lines end at (10,10,0), (-10,10,0) and (10,-10,0), one on each
                    // side of the origin.
                    mLeader.AddLeaderLine(new Point3d(10, 10, 0));
                    mLeader.AddLeaderLine(new Point3d(-10, 10, 0));
                    mLeader.AddLeaderLine(new Point3d(10, -10, 0));
                    mLeader.PostMLeaderToDb(db);
                    // The drawing is saved once before and once after the text-attachment changes,
                    // giving two files named MLeaderTest1 and MLeaderTest2.
                    SaveAs(db, string.Format("MLeaderTest1"));

                    // Attachment is set per leader direction, so top and bottom leaders are each
                    // set and read back on their own.
                    mLeader.SetTextAttachmentType(TextAttachmentType.AttachmentMiddle, LeaderDirectionType.TopLeader);
                    TextAttachmentType tmpAtt = mLeader.GetTextAttachmentType(LeaderDirectionType.TopLeader);
                    Assert(tmpAtt.Equals(TextAttachmentType.AttachmentMiddle));

                    mLeader.SetTextAttachmentType(TextAttachmentType.AttachmentBottomLine, LeaderDirectionType.BottomLeader);
                    tmpAtt = mLeader.GetTextAttachmentType(LeaderDirectionType.BottomLeader);
                    Assert(tmpAtt.Equals(TextAttachmentType.AttachmentBottomLine));
                    SaveAs(db, string.Format("MLeaderTest2"));
                }
            }
        }

        // MLeaderCreateMTextContent Test
        using (Database db = CreateDatabase(true, true))
        {
            using (TransactionManager tm = db.TransactionManager)
            {
                using (Transaction trans = tm.StartTransaction())
                {
                    // Model space is found by name through the block table indexer, and only that
                    // record is opened for write.
                    BlockTable blockModel = (trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable);
                    BlockTableRecord modelSpace = (trans.GetObject(blockModel[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord);
                    MLeader mLeader = new MLeader();
                    // Defaults are set on both the multileader and the MText before their
                    // properties are changed, so later assignments take precedence over the
                    // database defaults.
                    mLeader.SetDatabaseDefaults();
                    mLeader.ContentType = ContentType.MTextContent;
                    MText tmpText = new MText();
                    tmpText.SetDatabaseDefaults();
                    tmpText.Width = 100;
                    tmpText.Height = 50;
                    tmpText.SetContentsRtf("MLeader");
                    tmpText.Location = new Point3d(4, 2, 0);
                    mLeader.MText = tmpText;
                    // AddLeaderLine returns the index of the new line; AddFirstVertex inserts
                    // (0,0,0) before its point (1,1,0), so the line runs from the origin to
                    // (1,1,0).
                    int leaderIndex = mLeader.AddLeaderLine(new Point3d(1, 1, 0));
                    mLeader.AddFirstVertex(leaderIndex, new Point3d(0, 0, 0));
                    modelSpace.AppendEntity(mLeader);
                    trans.AddNewlyCreatedDBObject(mLeader, true);
                    // Scale is set after the entity is appended and registered, and the assert
                    // checks that the value 110 is stored.
                    mLeader.Scale = 110;
                    Assert(mLeader.Scale == 110);
                    trans.Commit();
                }
                // SaveAs runs after the transaction is disposed, so only the committed multileader
                // is written to MLeaderTest3.
                SaveAs(db, string.Format("MLeaderTest3"));
            }
        }
    }

        /// <summary>
        /// Reads MLeaderTests.dwg and adds a multileader whose MText height is taken from the text
        /// style that the leader refers to.
        /// </summary>
        private void MleaderHeight_Test()
        {
            string szMLeaderTest = GetFileForRead("MLeaderTests.dwg", "*.dwg");
            using (var db1 = CreateDatabase(false, false))
            {
                using (Transaction trans = db1.TransactionManager.StartTransaction())
                {
                    // The database is created empty and then filled by ReadDwgFile while the
                    // transaction is already open.
                    db1.ReadDwgFile(GetFileForRead(szMLeaderTest, "*.dwg"), System.IO.FileShare.Read, false, "");
                    BlockTableRecord m_ModelBlock = (BlockTableRecord)trans.GetObject(db1.CurrentSpaceId, OpenMode.ForWrite, false);
                    using (MLeader mLeader = new MLeader())
                    {
                        mLeader.ContentType = ContentType.MTextContent;
                        ObjectId id;
                         // Get MleaderStyle Dictionary
                        DBDictionary mLeaderStyleDict = (DBDictionary)trans.GetObject(db1.MLeaderStyleDictionaryId, OpenMode.ForRead);
                        // Set MleaderStyle
                        if (mLeaderStyleDict.Contains("Leader style 012ft"))
                        {
                            // If the dictionary has no entry under that name, the leader keeps the
                            // style it was created with.
                            id = mLeaderStyleDict.GetAt("Leader style 012ft");
                            mLeader.MLeaderStyle = id;
                        }

                        // Add Leader line with landings
                        int nLdrIndex = mLeader.AddLeader();
                        // AddLeader returns a leader index, and AddLeaderLine takes that index and
                        // returns the line index that the vertex calls need; the line runs from
                        // the default Point3d, the origin, to (50,50,0).
                        int nLdrLineIndex = mLeader.AddLeaderLine(nLdrIndex);
                        mLeader.AddFirstVertex(nLdrLineIndex, new Point3d());
                        mLeader.AddLastVertex(nLdrLineIndex, new Point3d(50, 50, 0));

                        // Set MLeader content
                        MText mt = new MText();
                        // SetPropertiesFrom copies the leader's general entity properties onto the
                        // MText before its text-specific values are set.
                        mt.SetPropertiesFrom(mLeader);

                        mt.TextStyleId = mLeader.TextStyleId;

                        // The text style record is opened for read only to take its TextSize as
                        // the MText height.
                        TextStyleTableRecord tsTableRec = (TextStyleTableRecord)trans.GetObject(mLeader.TextStyleId, OpenMode.ForRead);
                        mt.TextHeight = tsTableRec.TextSize;
                        mt.Contents = "Not Working";
                        mLeader.MText = mt;

                        // SetFromStyle is called after the MText has been assigned and before the
                        // leader is appended to model space.
                        mLeader.SetFromStyle();

                        m_ModelBlock.AppendEntity(mLeader);
                        trans.AddNewlyCreatedDBObject(mLeader, true);
                        trans.Commit();
                    }
                }

            }
        }

    /// <summary>
    /// Adds one construction line, dumps its properties with PrintAllProps and saves the drawing
    /// under the XlineTest_ prefix.
    /// </summary>
    private void XlineTest()
    {
      Database db = CreateDatabase(true, true);
      TransactionManager tm = db.TransactionManager;
      using (Transaction trans = tm.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite))
        {
          Xline xline = new Xline(); // Default constructor: Point at the the Origin. The direction at the X axis.
          // The base point is (5,4,7) and the direction (1,1,0), set before the line is appended.
          xline.BasePoint = new Point3d(5, 4, 7);
          xline.UnitDir = new Vector3d(1, 1, 0);
          btr.AppendEntity(xline);
          tm.AddNewlyCreatedDBObject(xline, true);
          PrintAllProps(xline, true);

          xline.Dispose();
        }
        trans.Commit();
      }
      SaveAs(db, "XlineTest_");
    }

    /// <summary>
    /// Builds an M by N mesh from generated points and moves it kShift*100 units along Y, so meshes
    /// built with different kShift values lie apart.
    /// </summary>
    private PolygonMesh PolyMesh(PolyMeshType type, int M, int N,
                                 bool closeM, bool closeN, int kShift)
    {
      Point3dCollection verts = new Point3dCollection();
      for (int i=0; i< M; i++)
        for (int j=0; j< N; j++)
          verts.Add(new Point3d(5*i, 4*j+i, i > j ? 0 : i*2-j));
      // The collection holds exactly M*N points in the row order that the constructor reads for
      // the given sizes.
      PolygonMesh polyMesh = new PolygonMesh(type, M, N, verts, closeM, closeN);
      polyMesh.TransformBy(Matrix3d.Displacement(new Vector3d(0, kShift*100, 0)));
      verts.Dispose();
      return polyMesh;
    }

    /// <summary>
    /// Builds two 10 by 10 polygon meshes vertex by vertex, prints the first mesh's properties,
    /// straightens the second and saves the drawing.
    /// </summary>
    private void PolygonMeshTest()
    {
      Database db = CreateDatabase(true, true);
      TransactionManager tm = db.TransactionManager;
      using (Transaction trans = tm.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)tm.GetObject(db.CurrentSpaceId, OpenMode.ForWrite, false))
        {
          int i;
          // Test without using "PolygonMesh  CreateMesh(short, short, ..)" function
           PolygonMesh polyMesh1 = new PolygonMesh();
           btr.AppendEntity(polyMesh1);
           tm.AddNewlyCreatedDBObject(polyMesh1, true);

          // Type and both sizes are set before any vertex is appended, and the 100 appended
          // vertices match NSize*MSize.
          polyMesh1.PolyMeshType = PolyMeshType.SimpleMesh;
          polyMesh1.NSize = 10;
          polyMesh1.MSize = 10;
          for (i = 0; i < 10; i++)
            for (int j=0; j< 10; j++)
            {
              // Each vertex uses the same point formula as PolyMesh; its managed wrapper is
              // disposed right after it is appended to the mesh.
              PolygonMeshVertex verts = new PolygonMeshVertex(new Point3d(5*i, 4*j+i, i > j ? 0 : i*2-j));
              polyMesh1.AppendVertex(verts);
              verts.Dispose();
            }

           PolygonMesh polyMesh2 = new PolygonMesh();
           btr.AppendEntity(polyMesh2);
           tm.AddNewlyCreatedDBObject(polyMesh2, true);

          // The second mesh is given sizes but its PolyMeshType is left at the default.
          polyMesh2.NSize = 10;
          polyMesh2.MSize = 10;
          for (i = 0; i < 10; i++)
            for (int j=0; j< 10; j++)
            {
              PolygonMeshVertex verts = new PolygonMeshVertex(new Point3d(5*i, 4*j+i, i > j ? 0 : i*2-j));
              polyMesh2.AppendVertex(verts);
              verts.Dispose();
            }
          // Moving the second mesh 100 units along Y keeps it clear of the first, matching
          // PolyMesh with kShift=1.
          polyMesh2.TransformBy(Matrix3d.Displacement(new Vector3d(0, 1*100, 0)));
 
          // The labels say PolygonMeshVertex, but every value printed comes from polyMesh1.
          WriteLine("PolygonMeshVertex.PolyMeshType = {0}", polyMesh1.PolyMeshType.ToString());
          WriteLine("PolygonMeshVertex.IsNClosed = {0}", polyMesh1.IsNClosed);
          WriteLine("PolygonMeshVertex.IsMClosed = {0}", polyMesh1.IsMClosed);
          WriteLine("PolygonMeshVertex.NSize = {0}", polyMesh1.NSize);
          WriteLine("PolygonMeshVertex.MSize = {0}", polyMesh1.MSize);
          WriteLine("PolygonMeshVertex.NSurfaceDensity = {0}", polyMesh1.NSurfaceDensity);
          WriteLine("PolygonMeshVertex.MSurfaceDensity = {0}", polyMesh1.MSurfaceDensity);

          polyMesh2.Straighten();

          polyMesh1.Dispose();
          polyMesh2.Dispose();
        }
        trans.Commit();
      }
      SaveAs(db, "PolygonMesh_test_");

    }

    /// <summary>
    /// Builds a polyface mesh with four vertices and one face, changes the face record, then walks
    /// the mesh's subentities and prints each vertex.
    /// </summary>
    private void PolyFaceMeshTest()
    {
      Database db = CreateDatabase(true, true);
      TransactionManager tm = db.TransactionManager;
      using (Transaction trans = tm.StartTransaction())
      {
        using (BlockTableRecord btr = (BlockTableRecord)tm.GetObject(db.CurrentSpaceId, OpenMode.ForWrite, false))
        {        
          // This vertex is created before the mesh and appended second, so its 1-based position in
          // the mesh is 2.
          PolyFaceMeshVertex vertex = new PolyFaceMeshVertex(new Point3d(2, 0, 0));

          Point3d point = vertex.Position;
          WriteLine("PolyFaceMeshVertex.Position = {0}", vertex.Position.ToString());
          using (PolyFaceMesh polyFaceMesh = new PolyFaceMesh())
          {
            btr.AppendEntity(polyFaceMesh);
            tm.AddNewlyCreatedDBObject(polyFaceMesh, true); 

            PolyFaceMeshVertex vertex1 = new PolyFaceMeshVertex(new Point3d(0, 0, 0));   
            PolyFaceMeshVertex vertex2 = new PolyFaceMeshVertex(new Point3d(3, 4, 0));  
            PolyFaceMeshVertex vertex3 = new PolyFaceMeshVertex(new Point3d(1, 4, 0));  
            polyFaceMesh.AppendVertex(vertex1); 
            polyFaceMesh.AppendVertex(vertex);
            polyFaceMesh.AppendVertex(vertex2); 
            polyFaceMesh.AppendVertex(vertex3);

            // Face indices 1 to 4 refer to the vertices in append order: (0,0,0), (2,0,0),
            // (3,4,0), (1,4,0).
            FaceRecord faceRecord = new FaceRecord(1, 2, 3, 4);

            polyFaceMesh.AppendFaceRecord(faceRecord);
            
            WriteLine("FaceRecord.GetVertexAt = {0}", faceRecord.GetVertexAt(1));
            WriteLine("FaceRecord.IsEdgeVisibleAt = {0}", faceRecord.IsEdgeVisibleAt(1));

            // The edge visibility and vertex changes are made after the face record has already
            // been appended to the mesh.
            faceRecord.MakeEdgeVisibleAt(1);
            faceRecord.MakeEdgeInvisibleAt(1);
            faceRecord.SetVertexAt(0, 0);

            WriteLine("PolyFaceMesh.NumFaces = {0}", polyFaceMesh.NumFaces);
            WriteLine("PolyFaceMesh.NumVertices = {0}", polyFaceMesh.NumVertices);

            int indent = 0;
            // Enumerating the mesh gives the ids of its subentities; each is opened for write,
            // only vertices are printed, and indent grows by 2 for every subentity, face records
            // included.
            foreach (ObjectId id in polyFaceMesh)
            {
              using (Entity ent = (Entity)tm.GetObject(id, OpenMode.ForWrite, false))
              {
                if (ent is PolyFaceMeshVertex)
                {
                  PolyFaceMeshVertex pv = (PolyFaceMeshVertex)ent;
                  WriteLine("indent = {0} name = {1}", indent, pv.GetRXClass().Name);
                  WriteLine("indent = {0} Handle = {1}", indent + 1, pv.Handle);
                  WriteLine("indent = {0} Position = {1}", indent + 1, pv.Position);
                }
                indent += 2;
              }
            }
            // The face record and the vertices are disposed in reverse order of creation, before
            // the using block disposes the mesh.
            faceRecord.Dispose();
            vertex3.Dispose();
            vertex2.Dispose();
            vertex1.Dispose();
          }//PolyFaceMesh.Dispose()
          vertex.Dispose();
        }
      }
    }
  }
}
