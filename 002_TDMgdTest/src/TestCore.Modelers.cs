/*
 * Exercises the Teigha modeler operations: turning existing drawing entities into surfaces,
 * building subdivision meshes with vertex colours, normals, texture coordinates and a material,
 * and checking Boolean operations on solids and regions, including which colour survives a union
 * and how empty operands behave. The tests open a drawing or create a new Database, edit model or
 * current space inside a transaction, commit, and write the result through SaveAs.
 * Surface_CreateFrom is a helper driven by SurfaceCreateFrom_10003_Test with a table of handles
 * and expected outcomes. PlainSubDMesh and SubDMeshTube are builders called by
 * SubDMesh_Material_Test inside its open transaction, and modeler-dependent parts are skipped when
 * TestAux.CheckSpaModeler returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.GraphicsInterface;
using Teigha.Geometry;
using Teigha.Colors;

namespace TD_MgdTest
{
  partial class TestModelers:TestCore
  {
    /// <summary>
    /// Обертка для Surface_CreateFrom
    /// </summary>
    /// <param name="database">База данных</param>
    /// <param name="handle">Хэндл Entity из которого формируем Surface</param>
    /// <param name="strExMessage">Сообщение об исключении при ошибке</param>
    /// <param name="strType">Тип созданного Surface</param>
    protected void Surface_CreateFrom(Database database, Handle handle, String strExMessage, String strType)
    {
      // When the modeler check returns false the helper returns before any assertion, so the
      // calling test checks nothing for this handle.
      if (TestAux.CheckSpaModeler() == false)
        return;
      // Stays empty unless a surface is actually created, so an expected strType of "" covers a
      // missing handle, a non-Entity object, a null result from CreateFrom, or a thrown exception.
      String strResType = ""; 
      try
      {
        // Each call uses its own transaction, so one handle's result does not depend on another's;
        // an exception skips Commit, so this call's changes are not committed.
        using (Transaction ta = database.TransactionManager.StartTransaction())
        {
          // The new surface goes into the current space, so that record is opened for write before
          // AppendEntity.
          using (BlockTableRecord model = (BlockTableRecord)ta.GetObject(database.CurrentSpaceId, OpenMode.ForWrite))
          {
            ObjectId idEnt;
            // A handle that is not in the database is skipped without a message, and strResType
            // stays empty.
            if (database.TryGetObjectId(handle, out idEnt))
            {
              DBObject dbObj = ta.GetObject(idEnt, OpenMode.ForWrite);
              if (dbObj is Entity)
              {
                // A null result is only logged; strResType then stays empty, so the final check
                // passes only if the caller expected "".
                Teigha.DatabaseServices.Surface sfc = Teigha.DatabaseServices.Surface.CreateFrom((Entity)dbObj);
                if (sfc != null)
                {
                  // The surface is appended to the space and then registered with the transaction,
                  // so it is committed together with the rest of this call.
                  model.AppendEntity(sfc);
                  ta.AddNewlyCreatedDBObject(sfc, true);
                  strResType = sfc.GetType().ToString();
                  WriteLine("Handle {0} has been created {1}", handle, strResType);
                  // Strips the namespace from the full type name: for
                  // "Teigha.DatabaseServices.PlaneSurface" the last dot is at index 23, Remove(0,
                  // 24) leaves "PlaneSurface", the form the callers pass as strType.
                  int nPoint = strResType.LastIndexOf(".");
                  strResType = strResType.Remove(0, nPoint+1); // оставляем только имя типа
                }
                else
                  WriteLine("Handle {0} surface has not been created", handle);
              }
            }
          }
          ta.Commit();
        }
      }
      catch (System.Exception e)
      { 
        // An exception passes only when its message equals the expected text, such as
        // "eInvalidInput"; with strExMessage "" any exception fails this check.
        Assert(e.Message == strExMessage); 
      }

      // Runs on both the normal and the exception path, so an expected exception also requires
      // strType to be "".
      Assert(strResType == strType);
    }

    /// <summary>
    /// Проверка Surface.CreateFrom(Entity theEntity)
    /// </summary>
    public void SurfaceCreateFrom_10003_Test()
    {
      // The handles passed below refer to objects in this particular sample drawing.
      string strPath = GetFileForRead("CreateFrom.dwg", "*.dwg");
      using (Database database = CreateDatabase(false, false))
      {
        database.ReadDwgFile(strPath, FileOpenMode.OpenForReadAndAllShare, false, "");

        // Each row is independent: it opens and commits its own transaction, so rows expecting
        // eInvalidInput do not undo surfaces created by earlier rows.
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(437), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(438), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(470), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(529), "", "ExtrudedSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(486), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(493), "", "ExtrudedSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(932), "", "ExtrudedSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(507), "", ""); // eNullObject так как из линии создать не возможно
        // Here CreateFrom is expected to throw with message eInvalidInput, and no surface type is
        // expected.
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(1032), "eInvalidInput", "");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(1031), "", "ExtrudedSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(580), "eInvalidInput", "");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(587), "", "ExtrudedSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(618), "", "" ); // eNullObject так как Body с открытым профилем
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(626), "", "");     
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(642), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(682), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(716), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(733), "", "ExtrudedSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(911), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(764), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(771), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(802), "eInvalidInput", "");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(809), "eInvalidInput", "");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(824), "", ""); // eNullObject Body с открытым профилем
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(831), "", ""); // eNullObject Body с открытым профилем
        // Expects the base Surface type itself rather than a derived class such as PlaneSurface or
        // ExtrudedSurface.
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(977), "", "Surface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(893), "", ""); // eNullObject так как из линии создать не возможно
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(982), "", "");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(984), "", ""); // eNullObject так как из линии создать не возможно
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(985), "", "PlaneSurface");
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(995), "", ""); // eNullObject так как из линии создать не возможно
        Surface_CreateFrom(database, new Teigha.DatabaseServices.Handle(1052), "", ""); // eNullObject так как из линии создать не возможно

        // Writes the database including every surface committed by the calls above.
        SaveAs(database, String.Format("SurfaceCreateFrom_10003_"));
      }
    }

    /// <summary>
    /// Adds a unit square in the XY plane, made of two triangles, to btr, moves it by mod, and
    /// gives it the material with handle 427 plus the caller's per-vertex texture coordinates. The
    /// caller owns the open transaction and the write-open block record and passes four texture
    /// points, one per vertex in the order of vert.
    /// </summary>
    void PlainSubDMesh(BlockTableRecord btr, Teigha.DatabaseServices.Transaction ta, Matrix3d mod, Point3dCollection vertexTextureArrayColl)
    {
      Teigha.Geometry.Point3dCollection vert = new Teigha.Geometry.Point3dCollection();
      vert.Add(new Teigha.Geometry.Point3d(0, 0, 0));
      vert.Add(new Teigha.Geometry.Point3d(1, 0, 0));
      vert.Add(new Teigha.Geometry.Point3d(1, 1, 0));
      vert.Add(new Teigha.Geometry.Point3d(0, 1, 0));

      // Face list format is a vertex count followed by that many indices: 3,0,1,2 is the triangle
      // (0,0)-(1,0)-(1,1) and 3,0,2,3 completes the square across the diagonal from vertex 0 to
      // vertex 2.
      Teigha.Geometry.Int32Collection faces = new Teigha.Geometry.Int32Collection(
        new int[]{
          3, 0, 1, 2,
          3, 0, 2, 3});

      SubDMesh subDMesh = new SubDMesh();
      btr.AppendEntity(subDMesh);
      ta.AddNewlyCreatedDBObject(subDMesh, true);
      // The third argument is the smoothing level; 0 keeps the two triangles as given.
      subDMesh.SetSubDMesh(vert, faces, 0);
      // Callers pass X offsets of 18, 19 and 20, so the unit squares span x 18 to 19, 19 to 20 and
      // 20 to 21 and touch along their edges.
      subDMesh.TransformBy(mod);
      // The lookup is by handle without creating an object, so the drawing must contain handle 427
      // for a material to be assigned.
      subDMesh.MaterialId = btr.Database.GetObjectId(false, new Handle(427), 0);
      subDMesh.VertexTextureArray = vertexTextureArrayColl;
    }

    /// <summary>
    /// Builds a hollow square tube along Z: outer side dWidth, wall dThickness, length dLenght, as
    /// 16 quads. Vertices 0-7 are the outer corners at z=0 and z=dLenght, 8-11 the inner corners at
    /// z=0, and 12-15 the inner corners at z=dLenght.
    /// </summary>
    void SubDMeshTube(BlockTableRecord btr, 
      double dLenght, double dWidth, double dThickness, Teigha.DatabaseServices.Transaction ta)
    {
      Teigha.Geometry.Point3dCollection vert = new Teigha.Geometry.Point3dCollection();
      vert.Add(new Teigha.Geometry.Point3d(0        , 0        , 0));
      vert.Add(new Teigha.Geometry.Point3d(dWidth    , 0        , 0));
      vert.Add(new Teigha.Geometry.Point3d(dWidth    , 0        , dLenght));
      vert.Add(new Teigha.Geometry.Point3d(0        , 0        , dLenght));
      vert.Add(new Teigha.Geometry.Point3d(dWidth    , dWidth   , 0));
      vert.Add(new Teigha.Geometry.Point3d(dWidth    , dWidth   , dLenght));
      vert.Add(new Teigha.Geometry.Point3d(0        , dWidth   , 0));
      vert.Add(new Teigha.Geometry.Point3d(0        , dWidth   , dLenght));
      vert.Add(new Teigha.Geometry.Point3d(dThickness, dThickness, 0));
      vert.Add(new Teigha.Geometry.Point3d(dWidth - dThickness, dThickness, 0));
      vert.Add(new Teigha.Geometry.Point3d(dWidth - dThickness, dWidth - dThickness, 0));
      vert.Add(new Teigha.Geometry.Point3d(dThickness, dWidth - dThickness, 0));
      vert.Add(new Teigha.Geometry.Point3d(dThickness, dThickness, dLenght));
      vert.Add(new Teigha.Geometry.Point3d(dWidth - dThickness, dThickness, dLenght));
      vert.Add(new Teigha.Geometry.Point3d(dWidth - dThickness, dWidth - dThickness, dLenght));
      vert.Add(new Teigha.Geometry.Point3d(dThickness, dWidth - dThickness, dLenght));

      // Each row is 4 followed by four indices. Rows 0-3 are the outer walls, 4-7 the ring at z=0
      // joining outer to inner corners, 8-11 the ring at z=dLenght, and 12-15 the inner walls. For
      // the call with 4, 2, 0.5 the tube is 2 by 2 outside, has a 1 by 1 hole from 0.5 to 1.5, and
      // is 4 long.
      Teigha.Geometry.Int32Collection faces = new Teigha.Geometry.Int32Collection(
        new int[]{ 
          4, 0 , 1 , 2 , 3 , // 0
          4, 1 , 2 , 5 , 4 , // 1
          4, 4 , 5 , 7 , 6 , // 2
          4, 6 , 7 , 3 , 0 , // 3
          4, 0 , 8 , 9 , 1 , // 4   
          4, 1 , 9 , 10, 4 , // 5
          4, 4 , 10, 11, 6 , // 6
          4, 6 , 11, 8 , 0 , // 7
          4, 3 , 12, 13, 2 , // 8
          4, 2 , 13, 14, 5 , // 9
          4, 5 , 14, 15, 7 , // 10
          4, 7 , 15, 12, 3 , // 11
          4, 8 , 9 , 13, 12, // 12
          4, 9 , 10, 14, 13, // 13
          4, 10, 11, 15, 14, // 14
          4, 11, 8 , 12, 15});// 15

      SubDMesh subDMesh = new SubDMesh();
      btr.AppendEntity(subDMesh);
      ta.AddNewlyCreatedDBObject(subDMesh, true);
      // Level 0 keeps the 16 quads unsmoothed; unlike PlainSubDMesh, no material or texture
      // coordinates are set.
      subDMesh.SetSubDMesh(vert, faces, 0);
    }

    /// <summary>
    /// Writes four drawings: a vertex-coloured cube in a new database, the same cube with material,
    /// normals, texture coordinates and colours in the template drawing, three textured planar
    /// squares in the template drawing, and a tube in a new database.
    /// </summary>
    public void SubDMesh_Material_Test()
    {
      // One colour per cube vertex, with indices matching vert below, so each entry colours the
      // corner with the same index.
      EntityColor[] colorArr = new EntityColor[8];
      colorArr[0] = new EntityColor((byte)255, (byte)0, (byte)0);
      colorArr[1] = new EntityColor((byte)0, (byte)0, (byte)0);
      colorArr[2] = new EntityColor((byte)0, (byte)255, (byte)0);
      colorArr[3] = new EntityColor((byte)0, (byte)0, (byte)255);
      colorArr[4] = new EntityColor((byte)255, (byte)0, (byte)255);
      colorArr[5] = new EntityColor((byte)255, (byte)255, (byte)0);
      colorArr[6] = new EntityColor((byte)255, (byte)0, (byte)128);
      colorArr[7] = new EntityColor((byte)255, (byte)255, (byte)128);

      Teigha.Geometry.Point3dCollection vert = new Teigha.Geometry.Point3dCollection();
      vert.Add(new Teigha.Geometry.Point3d(0, 0, 0));
      vert.Add(new Teigha.Geometry.Point3d(1, 0, 0));
      vert.Add(new Teigha.Geometry.Point3d(1, 1, 0));
      vert.Add(new Teigha.Geometry.Point3d(0, 1, 0));
      vert.Add(new Teigha.Geometry.Point3d(0, 0, 1));
      vert.Add(new Teigha.Geometry.Point3d(1, 0, 1));
      vert.Add(new Teigha.Geometry.Point3d(1, 1, 1));
      vert.Add(new Teigha.Geometry.Point3d(0, 1, 1));

      // Six quads of the unit cube, each written as 4 followed by its corner indices; for example
      // 4,3,2,1,0 is the bottom at z=0 and 4,6,7,4,5 is the top at z=1.
      Teigha.Geometry.Int32Collection faces = new Teigha.Geometry.Int32Collection(
        new int[]{
          4, 3, 2, 1, 0,
          4, 2, 6, 5, 1,
          4, 6, 7, 4, 5,
          4, 3, 0, 4, 7,
          4, 7, 6, 2, 3,
          4, 5, 4, 0, 1});

      // создали мешь и раскрасили вершины
      using (Database database = CreateDatabase(true, true))
      {
        using (Transaction ta = database.TransactionManager.StartTransaction())
        {
          using (BlockTable blockTable = ta.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable)
          {
            using (BlockTableRecord btr = ta.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
            {
              SubDMesh subDMesh = new SubDMesh();
              btr.AppendEntity(subDMesh);
              ta.AddNewlyCreatedDBObject(subDMesh, true);
              subDMesh.SetSubDMesh(vert, faces, 0);
              subDMesh.VertexColorArray = colorArr;
            }
          }
          ta.Commit();
        }
        SaveAs(database, String.Format("SubDMesh_VertColor_"));
      }
      // создали мешь, прицепили материал, задали нормали, текстурные координаты и цвета вершин
      string strPath = GetFileForRead("TemplateWithImageMaterial.dwg", "*.dwg");
      using (Database database = CreateDatabase(false, false))
      {
        database.ReadDwgFile(strPath, FileOpenMode.OpenForReadAndAllShare, false, "");

        using (Transaction ta = database.TransactionManager.StartTransaction())
        {
          using (BlockTable blockTable = ta.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable)
          {
            using (BlockTableRecord btr = ta.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
            {
              SubDMesh subDMesh = new SubDMesh();
              btr.AppendEntity(subDMesh);
              ta.AddNewlyCreatedDBObject(subDMesh, true);
              subDMesh.SetSubDMesh(vert, faces, 0);

              // The mesh takes whatever object has handle 427 in the template as its material.
              ObjectId oId = database.GetObjectId(false, new Handle(427), 0);

              subDMesh.MaterialId = oId;

              Vector3dCollection vertNormalCollection = subDMesh.VertexNormalArray;
              // Used to size the texture and normal arrays below so that each has one entry per
              // mesh vertex.
              int nVert = subDMesh.NumberOfVertices;

              // Logs the vertices, then the face and edge index arrays, each array preceded by a
              // header line, for comparison in the test output.
              foreach (Point3d point in subDMesh.Vertices)
              {
                WriteLine("{0}", point);
              }

              Int32Collection faceCollection = subDMesh.FaceArray;
              WriteLine("FaceArray", new object[] { });
              foreach (int f in faceCollection)
              {
                WriteLine("{0}", f);
              }

              Int32Collection edCollection = subDMesh.EdgeArray;
              WriteLine("EdgeArray", new object[] { });
              foreach (int e in edCollection)
              {
                WriteLine("{0}", e);
              }

              Point3dCollection textColl = new Point3dCollection();
              // Texture coordinates grow along the diagonal: vertex 0 gets (0.1, 0.1), vertex 1
              // gets (0.2, 0.2), and so on.
              for (int i = 0; i < nVert; i++)
              {
                textColl.Add(new Point3d(0.1 + 0.1 * i, 0.1 + 0.1 * i, 0));
              }

              Vector3dCollection normalsColl = new Vector3dCollection();
              for (int i = 0; i < nVert; i++)
              {
                // Every vertex normal is +Z, whichever face the vertex belongs to.
                normalsColl.Add(Vector3d.ZAxis);
              }

              // Normals, texture coordinates and colours are all set after the material, inside
              // the same transaction and before Commit.
              subDMesh.VertexNormalArray = normalsColl;
              subDMesh.VertexTextureArray = textColl;
              subDMesh.VertexColorArray = colorArr;
            }
          }
          ta.Commit();
        }
        SaveAs(database, String.Format("SubDMesh_Material_VertText_"));
      }

      // плоские меши с материалом и разными текстурными координатами вершин
      using (Database database = CreateDatabase(false, false))
      {
        database.ReadDwgFile(strPath, FileOpenMode.OpenForReadAndAllShare, false, "");

        using (Transaction ta = database.TransactionManager.StartTransaction())
        {
          using (BlockTable blockTable = ta.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable)
          {
            using (BlockTableRecord btr = ta.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
            {
              // One collection is refilled for each square; each set holds four points, one per
              // corner, in the order of PlainSubDMesh's vertices (0,0), (1,0), (1,1), (0,1).
              Teigha.Geometry.Point3dCollection vertexTextureArrayColl = new Teigha.Geometry.Point3dCollection();
              vertexTextureArrayColl.Clear();
              // First square: corners map (0,0) to (0,3), (1,0) to (3,3), (1,1) to (3,0) and (0,1)
              // to (0,0), which is the third square's pattern scaled by 3.
              vertexTextureArrayColl.Add(new Point3d(0, 3, 0));
              vertexTextureArrayColl.Add(new Point3d(3, 3, 0));
              vertexTextureArrayColl.Add(new Point3d(3, 0, 0));
              vertexTextureArrayColl.Add(new Point3d(0, 0, 0));
              PlainSubDMesh(btr, ta, Matrix3d.Displacement(new Vector3d(18, 0, 0)), vertexTextureArrayColl);

              vertexTextureArrayColl.Clear();
              // Second square: the same values in a different order, so corner (0,0) maps to
              // (3,0), (1,0) to (0,0), (1,1) to (0,3) and (0,1) to (3,3).
              vertexTextureArrayColl.Add(new Point3d(3, 0, 0));
              vertexTextureArrayColl.Add(new Point3d(0, 0, 0));
              vertexTextureArrayColl.Add(new Point3d(0, 3, 0));
              vertexTextureArrayColl.Add(new Point3d(3, 3, 0));
              PlainSubDMesh(btr, ta, Matrix3d.Displacement(new Vector3d(19, 0, 0)), vertexTextureArrayColl);

              vertexTextureArrayColl.Clear();
              // Third square: coordinates span 0 to 1, one unit of texture space per side of the
              // square.
              vertexTextureArrayColl.Add(new Point3d(0, 1, 0));
              vertexTextureArrayColl.Add(new Point3d(1, 1, 0));
              vertexTextureArrayColl.Add(new Point3d(1, 0, 0));
              vertexTextureArrayColl.Add(new Point3d(0, 0, 0));
              PlainSubDMesh(btr, ta, Matrix3d.Displacement(new Vector3d(20, 0, 0)), vertexTextureArrayColl);
            }
          }
          ta.Commit();
        }
        SaveAs(database, String.Format("SubDMesh_Plains_VertText_"));
      }

      // Mesh Tube
      using (Database database = CreateDatabase(true, true))
      {
        // Tube mesh in a new database, with no template and no material.
        using (Transaction ta = database.TransactionManager.StartTransaction())
        {
          using (BlockTable blockTable = ta.GetObject(database.BlockTableId, OpenMode.ForRead, false) as BlockTable)
          {
            using (BlockTableRecord btr = ta.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite, false) as BlockTableRecord)
            {
              SubDMeshTube(btr, 4, 2, 0.5, ta);
            }
          }
          ta.Commit();
        }
        SaveAs(database, String.Format("SubDMesh_Tube_"));
      }
    }

    /// <summary>
    /// Has two parts: the colour of united solids read from a drawing, which needs the modeler, and
    /// then, in a new database, how BooleanOperation treats empty (IsNull) solids and regions. In
    /// every case of the second part the argument ends empty and the result is held by the object
    /// the method was called on.
    /// </summary>
    void BooleanOperationColor_10746_Test()
    {
      // BooleanOperation with exist 3d solids
      ObjectId idFirst = new ObjectId();
      ObjectId idSecond = new ObjectId();
      string strPath = GetFileForRead("Color_Boxes.dwg", "*.dwg");
      using (Database database = CreateDatabase(false, true))
      {
        // The first database is saved only when the modeler check passes.
        database.ReadDwgFile(strPath, System.IO.FileShare.Read, false, "");
        if (TestAux.CheckSpaModeler())
        { 
          using (Transaction ta = database.TransactionManager.StartTransaction())
          {
            // Face subentities 1 and 11, whose colours are compared after each union.
            SubentityId ssd_even = new SubentityId(SubentityType.Face, (IntPtr)1);
            SubentityId ssd_odd =  new SubentityId(SubentityType.Face, (IntPtr)11);

            // Each pair of handles names two solids in Color_Boxes.dwg; if either is missing, that
            // pair is skipped with no assertion.
            if (database.TryGetObjectId(new Handle(564), out idFirst) && database.TryGetObjectId(new Handle(577), out idSecond))
            {
              Solid3d first = ta.GetObject(idFirst, OpenMode.ForWrite) as Solid3d;
              Solid3d second;
              // Before the union the face colour query may throw; only eNotApplicable is accepted,
              // and not throwing is accepted too.
              try
              {
                first.GetSubentityColor(ssd_even);
              }
              catch (System.Exception e)
              {
                Assert(e.Message == "eNotApplicable");
              }
              second = ta.GetObject(idSecond, OpenMode.ForWrite) as Solid3d;
              try
              {
                second.GetSubentityColor(ssd_even);
              }
              catch (System.Exception e)
              {
                Assert(e.Message == "eNotApplicable");
              }
              // The union result replaces first's body; as the empty-operand checks below show,
              // the argument object is left empty.
              first.BooleanOperation(BooleanOperationType.BoolUnite, second);
              // Union color should be taken from first solid
              Color colorEven = first.GetSubentityColor(ssd_even);
              Color colorOdd = first.GetSubentityColor(ssd_odd);
              // Only requires the two faces to differ; no specific colour is checked.
              Assert(colorOdd != colorEven);
            }

            // Second pair: the same steps, but the comment below expects the union colour to come
            // from the second solid.
            if (database.TryGetObjectId(new Handle(590), out idFirst) && database.TryGetObjectId(new Handle(603), out idSecond))
            {
              Solid3d first = ta.GetObject(idFirst, OpenMode.ForWrite) as Solid3d;
              Solid3d second;
              try
              {
                first.GetSubentityColor(ssd_even);
              }
              catch (System.Exception e)
              {
                Assert(e.Message == "eNotApplicable");
              }
              second = ta.GetObject(idSecond, OpenMode.ForWrite) as Solid3d;
              try
              {
                second.GetSubentityColor(ssd_even);
              }
              catch (System.Exception e)
              {
                Assert(e.Message == "eNotApplicable");
              }
              first.BooleanOperation(BooleanOperationType.BoolUnite, second);
              // Union color should be taken from second solid
              Color colorEven = first.GetSubentityColor(ssd_even);
              Color colorOdd = first.GetSubentityColor(ssd_odd);
              Assert(colorOdd != colorEven);
            }
            ta.Commit();
          }
          SaveAs(database, String.Format("BooleanOperationColor_10746_Unite_"));
        }
      }

      using (Database database = CreateDatabase(true, true))
      {
        using (Transaction ta = database.TransactionManager.StartTransaction())
        {
          // Opened through the active transaction and released in finally; none of the solids or
          // regions below is appended to it, so each one is disposed explicitly.
          BlockTableRecord model = database.CurrentSpaceId.GetObject(OpenMode.ForWrite) as BlockTableRecord;
          try
          {
            Solid3d box1 = new Solid3d();
            box1.CreateBox(2, 2, 2);
            Assert(box1.IsNull == false); // not null

            // A Solid3d that never had CreateBox called on it has no body and reports IsNull true.
            Solid3d empty = new Solid3d();
            Assert(empty.IsNull == true); // null

            // Result is therefore an intersection of NULL with a non-null solid == NULL
            empty.BooleanOperation(BooleanOperationType.BoolIntersect, box1);
            Assert(box1.IsNull == true); // box1 is null
            Assert(empty.IsNull == true); // empty is null, i.e null is intersection of null and not null

            Solid3d box2 = new Solid3d();
            box2.CreateBox(2, 2, 2);
            Assert(box2.IsNull == false); // not null

            // Result is therefore a union of a NULL solid with a non-null solid.
            empty.BooleanOperation(BooleanOperationType.BoolUnite, box2);
            Assert(empty.IsNull == false); // result not null
            Assert(box2.IsNull == true); // input 2 is now null

            Solid3d box3 = new Solid3d();
            box3.CreateBox(2, 2, 2);
            Assert(box3.IsNull == false); // not null

            // Result is therefore a NULL solid
            box2.BooleanOperation(BooleanOperationType.BoolSubtract, box3);
            Assert(box2.IsNull == true); // result null
            Assert(box3.IsNull == true); // third is now null

            box1.Dispose();
            empty.Dispose();
            box2.Dispose();
            box3.Dispose();

            Solid3d box5 = new Solid3d();
            box5.CreateBox(2, 2, 2);
            Assert(box5.IsNull == false); // not null

            // box6 stays empty through the next three operations, so it is reused as the empty
            // argument each time.
            Solid3d box6 = new Solid3d();
            Assert(box6.IsNull == true); // null

            // Result is therefore a non-null (box5) solid minus NULL
            box5.BooleanOperation(BooleanOperationType.BoolSubtract, box6);
            Assert(box6.IsNull == true); // result null
            Assert(box5.IsNull == false); // box5 not null

            box5.Dispose();

            // A fresh box is built because the previous one was disposed and each case needs a
            // non-empty solid as the caller.
            box5 = new Solid3d();
            box5.CreateBox(2, 2, 2);
            Assert(box5.IsNull == false); // not null

            // Result is therefore a union of a non-null (box5) solid with NULL
            box5.BooleanOperation(BooleanOperationType.BoolUnite, box6);
            Assert(box6.IsNull == true); // result null
            Assert(box5.IsNull == false); // box5 not null

            box5.Dispose();

            box5 = new Solid3d();
            box5.CreateBox(2, 2, 2);
            Assert(box5.IsNull == false); // not null

            // Result is therefore an intersection of a non-null (box5) solid with NULL == NULL
            box5.BooleanOperation(BooleanOperationType.BoolIntersect, box6);
            Assert(box6.IsNull == true); // result null
            Assert(box5.IsNull == true); // box5 null - intersecting box5 with NULL makes box5 NULL also

            box5.Dispose();
            box6.Dispose();

            // Source curve for every region: a radius-1 circle in a plane parallel to XY at
            // z=12.5; CreateFromCurves returns a collection whose first element is the region.
            Circle circle = new Circle(new Point3d(10, 3, 12.5), new Vector3d(0.0, 0.0, 1.0), 1);
            DBObjectCollection curveCollection1 = new DBObjectCollection();
            curveCollection1.Add(circle);

            Region region5, region6, region7;
            region5 = Region.CreateFromCurves(curveCollection1)[0] as Region;
            Assert(region5.IsNull == false); // not NULL 

            region6 = new Region();
            Assert(region6.IsNull == true); // NULL 

            // Result is therefore an intersection of NULL with a non-null region == NULL
            region6.BooleanOperation(BooleanOperationType.BoolIntersect, region5);
            Assert(region5.IsNull == true); // region5 NULL
            Assert(region6.IsNull == true); // result NULL

            // region5 was emptied by the intersection, so a new region is built from the same
            // circle.
            region5 = Region.CreateFromCurves(curveCollection1)[0] as Region;
            Assert(region5.IsNull == false); // not NULL 

            // Result is therefore a union of NULL (region6) with a non-null (region5) region
            region6.BooleanOperation(BooleanOperationType.BoolUnite, region5);
            Assert(region6.IsNull == false); // result not NULL
            Assert(region5.IsNull == true); // region5 is united into region6

            DBObjectCollection regions = Region.CreateFromCurves(curveCollection1);
            region7 = regions[0] as Region;
            Assert(region7.IsNull == false); // region7 not NULL 

            // Result is therefore a NULL (region5) minus a non-null (region7) region
            region5.BooleanOperation(BooleanOperationType.BoolSubtract, region7);
            Assert(region7.IsNull == true); // result NULL
            Assert(region5.IsNull == true); // region5 is still NULL

            regions[0].Dispose();
            regions.Dispose();
            region6.Dispose();
            region7.Dispose();

            DBObjectCollection regions1 = Region.CreateFromCurves(curveCollection1);
            region7 = regions1[0] as Region;
            Assert(region7.IsNull == false); // not NULL 

            // Result is therefore a non-null region subtracts NULL-region
            Region region8 = new Region();
            Assert(region8.IsNull == true); // region8 NULL 

            region7.BooleanOperation(BooleanOperationType.BoolSubtract, region8);
            Assert(region7.IsNull == false); // still not NULL 
            Assert(region8.IsNull == true); // region8 is still NULL 

            region7.Dispose();
            regions1.Dispose();

            // Each case builds a fresh region from the circle because the previous one was
            // disposed.
            DBObjectCollection regions2 = Region.CreateFromCurves(curveCollection1);
            region7 = regions2[0] as Region;
            Assert(region7.IsNull == false); // not NULL 

            // Result is therefore a non-null region unites with NULL-region
            region7.BooleanOperation(BooleanOperationType.BoolUnite, region8);
            Assert(region8.IsNull == true); // region8 is still NULL 
            Assert(region7.IsNull == false); // is still not NULL 

            region7.Dispose();

            regions2.Dispose();

            DBObjectCollection regions3 = Region.CreateFromCurves(curveCollection1);
            region7 = regions3[0] as Region;
            Assert(region7.IsNull == false); // not NULL 

            // Result is therefore a non-null region intersects NULL-region
            region7.BooleanOperation(BooleanOperationType.BoolIntersect, region8);
            Assert(region8.IsNull == true); // region8 is still NULL 
            Assert(region7.IsNull == true); // the result is NULL

            regions3.Dispose();
            region8.Dispose();
            region7.Dispose();
            // Commit is reached only when nothing above throws; model is released in finally
            // either way.
            ta.Commit();
          }
          finally
          {
            if (model != null)
            {
              model.Dispose();
            }
          }
        }
        SaveAs(database, String.Format("BooleanOperationColor_10746_"));
      }
    }
  }
}
