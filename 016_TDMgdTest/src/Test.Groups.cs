/*
 * Exercises the group API on a fresh database inside one transaction and saves the result.
 * addLayer adds a named layer through the database's transaction manager and returns its id, so it
 * relies on the transaction that GroupTest has already opened. GroupTest puts three groups in the
 * group dictionary. The first collects ten lines and a circle. The second runs a chain of append,
 * insert, remove, prepend and replace calls on a circle, an arc and a line. The third copies the
 * second and then has its linetype, colour, layer, order and anonymity changed. Every entity is
 * appended to the current space and registered with the transaction before its id joins a group.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

namespace TD_MgdTest
{
  partial class Test
  {
    /// <summary>
    /// Fetches the layer table through TransactionManager.GetObject, so it needs a transaction
    /// already started on db. The id it returns is the one LayerTable.Add gives the new record.
    /// </summary>
    private ObjectId addLayer(Database db, string name)
    {
      using (LayerTable lt = (LayerTable)db.TransactionManager.GetObject(db.LayerTableId, OpenMode.ForWrite, false))
      {
        using (var addLayer = new LayerTableRecord())
        {
          addLayer.Name = name;
          return lt.Add(addLayer);
        }
      }
    }

    void GroupTest()
    {
      using (Database db = CreateDatabase(true, true)) // db without filling all entities
      {
        TransactionManager tm = db.TransactionManager;
        using (Transaction tr = tm.StartTransaction())
        {
          using (BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite))
          {
            // The group dictionary is opened for write so SetAt can add the three groups.
            using (DBDictionary groupDic = (DBDictionary)tr.GetObject(db.GroupDictionaryId, OpenMode.ForWrite))
            {
              // empty group
              using (Group group = new Group())
              {
                // The group goes into the dictionary under "GroupName" before its Name is assigned
                // and before any ids are appended.
                groupDic.SetAt("GroupName", group);
                group.Name = "Test";
                WriteLine("Group.Name = {0}", group.Name);
                // get entity id
                using (Circle circle = new Circle(
                  new Point3d(10,15,0),
                  new Vector3d(1.0, 1.0, 0.0),
                  5))
                {
                  // Each entity is appended to the space and then handed to the transaction with
                  // AddNewlyCreatedDBObject before its id is used.
                  ObjectId idCircle = space.AppendEntity(circle);
                  tm.AddNewlyCreatedDBObject(circle, true);
                  circle.Color = Teigha.Colors.Color.FromRgb(255, 50, 0);

                  // get entity id
                  for (int i = 0; i < 10; i++)
                  {
                    // The loop runs i = 0..9 and chains the lines; for example, i = 2 gives
                    // (20,20,0) to (30,30,10). The ids are appended in creation order, giving ten
                    // entries at indices 0-9.
                    using (Line line = new Line(new Point3d(10 * i, 10 * i, 0), new Point3d(10 * (i + 1), 10 * (i + 1), 10)))
                    {
                      ObjectId idLine = space.AppendEntity(line);
                      tm.AddNewlyCreatedDBObject(line, true);
                      group.Append(idLine);
                    }
                  }
                  // Transfer(1, 5, 3) moves the run of three entries that starts at index 1 so
                  // that it starts at index 5. This reorders the lines without changing the count
                  // of ten.
                  group.Transfer(1, 5, 3);
                  // The circle has not been appended yet, so Has must be false. The Append that
                  // follows makes it the eleventh entry, at index 10.
                  Assert(group.Has(circle) == false);
                  group.Append(idCircle);

                  foreach (ObjectId id in group.GetAllEntityIds())
                  {
                    WriteLine(id.ToString());
                  }
                  WriteLine("Group.NumEntities = {0}", group.NumEntities);

                  group.Description = "Group description";
                  WriteLine("Group.Description = {0}", group.Description);

                  // Following the trace above, GetIndex for the circle reports 10.
                  WriteLine("Group.GetIndex() = {0}", group.GetIndex(idCircle));
                  WriteLine("Group.IsAnonymous = {0}", group.IsAnonymous);
                  WriteLine("Group.IsNotAccessible = {0}", group.IsNotAccessible);
                  using (Group group2 = new Group("Group description text2", true))
                  {
                    groupDic.SetAt("GroupName2", group2);
                    group2.Name = "Test GroupName2";
                    WriteLine("Group.Name = {0}", group2.Name);
                    group2.Selectable = false;
                    WriteLine("Group.Selectable = {0}", group2.Selectable);
                    group2.SetVisibility(true);

                    // Clear empties group2 right after the circle is added, so the SetColor call
                    // that follows runs on a group with no members.
                    group2.Append(idCircle);
                    group2.Clear();
                    group2.SetColor(Teigha.Colors.Color.FromRgb(0, 250, 0));

                    // get entity id
                    Arc arc = new Arc(new Point3d(0.0, 1.0, 3.0), 8.0, 0.1, 1.5);
                    // The arc has a radius of 8 and start and end angles of 0.1 and 1.5 radians.
                    ObjectId idArc = space.AppendEntity(arc);
                    tm.AddNewlyCreatedDBObject(arc, true);
                    ObjectIdCollection ids_array = new ObjectIdCollection();
                    ids_array.Add(idCircle);
                    ids_array.Add(idArc);
                    // group2 holds [circle, arc] after this. Removing the arc leaves [circle],
                    // InsertAt(1) restores [circle, arc], Remove(ids_array) empties it, and
                    // InsertAt(0, ids_array) gives [circle, arc] again.
                    group2.Append(ids_array);
                    group2.SetLinetypeScale(2.0);
                    group2.Remove(idArc);
                    group2.InsertAt(1, idArc);
                    group2.Remove(ids_array);
                    group2.InsertAt(0, ids_array);
                    group2.RemoveAt(0, ids_array);
                    group2.InsertAt(0, idArc);
                    group2.RemoveAt(0);
                    group2.Prepend(idArc);
                    group2.RemoveAt(0);
                    group2.Prepend(ids_array);

                    // get entity id
                    Line line1 = new Line(new Point3d(0, 1, 8), new Point3d(9, 3, 8));
                    ObjectId idLine1 = space.AppendEntity(line1);
                    tm.AddNewlyCreatedDBObject(line1, true);
                    // Replace puts line1 in the slot the arc held, so the other members keep their
                    // order.
                    group2.Replace(idArc, idLine1);
                    group2.InsertAt(0, idArc);

                    // group copy construct
                    using (Group group3 = new Group())
                    {
                      // CopyFrom takes group2's data before the copy is added under "GroupName3".
                      // Its name and selectability are then set on their own.
                      group3.CopyFrom(group2);
                      groupDic.SetAt("GroupName3", group3);
                      group3.Name = "Test GroupName3";
                      group3.Selectable = true;

                      // Add_LinetypeTableRecord returns the id of the "QUALENIX" linetype, which
                      // SetLinetype applies to the group's members.
                      ObjectId ltId = Add_LinetypeTableRecord("QUALENIX", db);
                      group3.SetLinetype(ltId);
                      // Colour index 3 is green in the AutoCAD Color Index palette.
                      group3.SetColorIndex(3);

                      group3.SetHighlight(true);
                      // addLayer runs inside the still-open transaction. The layer is then
                      // assigned to the members twice, first by id and then by name, and both
                      // refer to the same layer.
                      ObjectId layId = addLayer(db, "Layer name");
                      group3.SetLayer(layId);
                      group3.SetLayer("Layer name");
                      // Reverse flips the order of the members, and SetAnonymous then marks the
                      // group anonymous.
                      group3.Reverse();
                      group3.SetAnonymous();
                    }
                  }
                }
              }
            }
          }
          // The commit comes before SaveAs so the saved file includes the groups and the entities.
          tr.Commit();
          SaveAs(db, "GroupTest_");
        }
      }
    }
  }
}
