/*
 * Test routines for the Teigha .NET database layer. They cover database event logging, reading DXF
 * and streaming each entity through a custom DXF filer, layout manager operations, building and
 * comparing ResultBuffer and TypedValue sequences, DBText reactors, XData and fields, and a
 * recursive walk over nested dictionaries. Each db_ handler only writes one line naming its event,
 * plus any id mapping it is given. DXFFilerTest registers these handlers with DatabaseEventsAdd
 * around DxfIn and removes them before Commit. The other tests report through WriteLine,
 * WriteToLog and Assert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Runtime;
using Teigha.DatabaseServices;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    // DatabaseEvent Handlers

    void db_DeepCloneEnded(object sender, EventArgs e)
    {
      WriteLine("DeepCloneEnded");
    }

    void db_DeepCloneAborted(object sender, EventArgs e)
    {
      WriteLine("DeepCloneAborted");
    }

    void db_DatabaseToBeDestroyed(object sender, EventArgs e)
    {
      WriteLine("DatabaseToBeDestroyed");
    }

    void db_BeginWblockSelectedObjects(object sender, BeginWblockSelectedObjectsEventArgs e)
    {
      WriteLine("BeginWblockSelectedObjects from {0}, InsertionPoint = {1}", e.From, e.InsertionPoint);
    }

    void db_BeginWblockObjects(object sender, BeginWblockObjectsEventArgs e)
    {
      // The source database is printed first, then every IdPair of the mapping between two
      // separator lines, so an empty mapping prints only the two separators.
      WriteLine("BeginWblockObjects from {0}, IdMapping:", e.From);
      WriteLine("---------------------------");
      foreach (IdPair pair in e.IdMapping)
      {
        WriteLine(pair.ToString());
      }
      WriteLine("---------------------------");
    }

    void db_BeginWblockEntireDatabase(object sender, BeginWblockEntireDatabaseEventArgs e)
    {
      WriteLine("BeginWblockEntireDatabase from {0}", e.From);
    }

    void db_BeginWblockBlock(object sender, BeginWblockBlockEventArgs e)
    {
      // Reads e.From.Filename, so this handler expects the event to carry a non-null source
      // database.
      WriteLine("BeginWblockBlock from {0}, block = {1}", e.From.Filename, e.BlockId.Handle);
    }

    void db_BeginSave(object sender, DatabaseIOEventArgs e)
    {
      WriteLine("BeginSave to {0}", e.FileName);
    }

    void db_BeginInsert(object sender, BeginInsertEventArgs e)
    {
      WriteLine("BeginInsert from {0}", e.From.Filename);
    }

    void db_BeginDxfOut(object sender, EventArgs e)
    {
      WriteLine("BeginDxfOut");
    }

    void db_BeginDxfIn(object sender, EventArgs e)
    {
      WriteLine("BeginDxfIn");
    }

    void db_BeginDeepCloneTranslation(object sender, IdMappingEventArgs e)
    {
      // Same layout as the wblock mapping dump: a header, then one ToString line per IdPair,
      // framed by separators.
      WriteLine("BeginDeepCloneTranslation, Id mapping:");
      WriteLine("---------------------------");
      foreach (IdPair pair in e.IdMapping)
      {
        WriteLine(pair.ToString());
      }
      WriteLine("---------------------------");
    }

    void db_BeginDeepClone(object sender, IdMappingEventArgs e)
    {
      WriteLine("BeginDeepClone, Id mapping:");
      WriteLine("---------------------------");
      foreach (IdPair pair in e.IdMapping)
      {
        WriteLine(pair.ToString());
      }
      WriteLine("---------------------------");
    }

    void db_AbortSave(object sender, EventArgs e)
    {
      WriteLine("AbortSave");
    }

    void db_AbortDxfOut(object sender, EventArgs e)
    {
      WriteLine("AbortDxfOut");
    }

    void db_AbortDxfIn(object sender, EventArgs e)
    {
      WriteLine("AbortDxfIn");
    }

    void DXFFilerTest(string fileForRead)
    {
      // The default sample file is resolved first and replaced only when the caller passes a
      // non-empty name; a null fileForRead would throw NullReferenceException on Length.
      string fileName = GetFileForRead("B65E1-AR-D05-004.dxf", "*.dxf");
      if (fileForRead.Length > 0)
      {
        fileName = GetFileForRead(fileForRead, "*.dxf");
      }
      Database db = CreateDatabase(false, true);
      using (Transaction tx = db.TransactionManager.StartTransaction())
      {
        // Handlers are attached before DxfIn, so the DXF-in events raised while the file loads are
        // logged.
        DatabaseEventsAdd(db);
        string inPath = Directory.GetCurrentDirectory();
        // The DxfIn log is written as log.txt in the process's current working directory.
        db.DxfIn(fileName, Path.Combine(inPath, "log.txt"));
        TestDxfFiler filer = new TestDxfFiler(db);
        // Post-incremented for each entity, so the first object is labelled "Element 0".
        int i = 0;
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForRead))
        {
          foreach (ObjectId id in btr)
          {
            using (DBObject obj = id.Open(OpenMode.ForRead))
            {
              WriteLine(String.Format("Element {0}", i++));
              Drawable dr = obj.Drawable;
              WriteLine(String.Format("Drawable {0}", dr));
              // One TestDxfFiler instance receives the DXF output of every entity, in the order
              // the current space block yields them.
              obj.DxfOut(filer);
            }
          }
        }

        // The handlers come off inside the transaction, before Commit, so they are attached only
        // for the DXF load and the filing loop.
        DatabaseEventsRemove(db);
        tx.Commit();
      }

      using (Database db2 = CreateDatabase(true, true))
      {
        // Layout calls go through LayoutManager.Current rather than through db2; the
        // ObjectAppended handler on db2 logs any objects appended while they run.
        LayoutManager layoutMgr = LayoutManager.Current;
        db2.ObjectAppended += new ObjectEventHandler(db_ObjectAppended);

        int count = layoutMgr.LayoutCount;

        string oldLay = layoutMgr.CurrentLayout;
        // Creates "123", clones it to "5782", copies that to "5783", then renames "123" to "578".
        // The assert expects the renamed layout to keep the ObjectId returned at creation.
        // Deleting "5782" leaves "578" and "5783".
        ObjectId objid = layoutMgr.CreateLayout("123");
        layoutMgr.CloneLayout("123", "5782", 1);
        layoutMgr.CopyLayout("5782", "5783");
        layoutMgr.RenameLayout("123", "578");
        Assert(layoutMgr.GetLayoutId("578") == objid);
        layoutMgr.DeleteLayout("5782");
        layoutMgr.CurrentLayout = "Layout1";

        // A new delegate instance still detaches the handler because delegate equality compares
        // target and method.
        db2.ObjectAppended -= new ObjectEventHandler(db_ObjectAppended);
      }
    }

    /// <summary>
    /// Concatenates each byte's decimal value with no separator, e.g. {65, 112, 0} gives "651120";
    /// an empty array gives "".
    /// </summary>
    string byteArrToStr(byte[] bArr)
    {
      string str = String.Format("");
      foreach (byte b in bArr)
      {
        str += b.ToString();
      }
      return str;
    }

    void ResultBufferTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        using (Transaction tx = db.TransactionManager.StartTransaction())
        {
          WriteLine("CreateDatabase(true, true) done");
          using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForWrite))
          {
            WriteLine("(BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForWrite) done");
            using (DBText text = new DBText())
            {
              ResultBuffer rb = new ResultBuffer();
              WriteLine("new ResultBuffer() done");

              // The array is sized to the string length plus one. For "App111", j = 6, so the
              // length is 7: indices 0 to 5 get the char codes cast to byte, and index 6 stays 0.
              byte[] bArr = new byte[0];
              String str = String.Format("App111");
              int j = str.ToCharArray().Length;
              Array.Resize(ref bArr, j + 1);
              for (int i = 0; i < j; i++)
              {
                bArr[i] = (byte)str[i];
              }
              rb.Add(new TypedValue(Convert.ToInt32(DxfCode.BinaryChunk), bArr));

              str = String.Format("App222");
              j = str.ToCharArray().Length;
              // "App222" is also six characters, so the size stays 7, indices 0 to 5 are
              // overwritten and the final byte is still 0.
              Array.Resize(ref bArr, j + 1);
              for (int i = 0; i < j; i++)
              {
                bArr[i] = (byte)str[i];
              }
              rb.Add(new TypedValue(Convert.ToInt32(DxfCode.BinaryChunk), bArr));

              // LispDataType codes are used as type codes alongside DxfCode ones in the same
              // buffer.
              rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Double), 1.0));
              rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Double), 2.0));
              rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Point2d), new Point2d(1, 2)));
              rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Point3d), new Point3d(1, 2, 3)));

              WriteLine(rb.ToString());

              // Walks the buffer in insertion order. Binary chunks hold byte[] and go through
              // byteArrToStr, so "App111" prints as "651121124949490". Every other value uses
              // TypedValue.ToString.
              ResultBufferEnumerator rei = rb.GetEnumerator();
              while (rei.MoveNext())
              {
                TypedValue cur = rei.Current;
                if (cur.TypeCode == Convert.ToInt32(DxfCode.BinaryChunk))
                {
                  WriteLine(byteArrToStr((byte[])cur.Value));
                }
                else
                {
                  WriteLine(cur.ToString());
                }
              }
              // rb1 is built over rb's unmanaged object. rb2 snapshots rb1's six values into a
              // managed array before the extra Double is added. The two asserts expect rb1 to
              // still equal rb after that add.
              ResultBuffer rb1 = ResultBuffer.Create(rb.UnmanagedObject, false);
              rb1.GetHashCode();
              ResultBuffer rb2 = new ResultBuffer(rb1.AsArray());
              TypedValue tv = new TypedValue(Convert.ToInt32(LispDataType.Double), 2.0);
              rb1.Add(tv);
              Assert(rb1 == rb);
              Assert(rb1.Equals(rb));

              // Seven slots: the same six values as rb, then a seventh chunk "App333", again six
              // characters plus a trailing zero byte.
              TypedValue[] rbarras = new TypedValue[7];
              bArr = new byte[0];
              str = String.Format("App111");
              j = str.ToCharArray().Length;
              Array.Resize(ref bArr, j + 1);
              for (int i = 0; i < j; i++)
              {
                bArr[i] = (byte)str[i];
              }
              rbarras[0] = new TypedValue(Convert.ToInt32(DxfCode.BinaryChunk), bArr);

              str = String.Format("App222");
              j = str.ToCharArray().Length;
              Array.Resize(ref bArr, j + 1);
              for (int i = 0; i < j; i++)
              {
                bArr[i] = (byte)str[i];
              }
              rbarras[1] = new TypedValue(Convert.ToInt32(DxfCode.BinaryChunk), bArr);

              rbarras[2] = new TypedValue(Convert.ToInt32(LispDataType.Double), 1.0);
              rbarras[3] = new TypedValue(Convert.ToInt32(LispDataType.Double), 2.0);
              rbarras[4] = new TypedValue(Convert.ToInt32(LispDataType.Point2d), new Point2d(1, 2));
              rbarras[5] = new TypedValue(Convert.ToInt32(LispDataType.Point3d), new Point3d(1, 2, 3));

              str = String.Format("App333");
              j = str.ToCharArray().Length;
              Array.Resize(ref bArr, j + 1);
              for (int i = 0; i < j; i++)
              {
                bArr[i] = (byte)str[i];
              }
              rbarras[6] = new TypedValue(Convert.ToInt32(DxfCode.BinaryChunk), bArr);

              // Values 1.0 and 2.0 share a type code but differ in value, so ==, != and Equals
              // must all report them unequal.
              Assert(rbarras[2] != rbarras[3]);
              Assert((rbarras[2] == rbarras[3]) == false);
              Assert(rbarras[2].Equals(rbarras[3]) == false);

              TypedValue tv1 = new TypedValue(Convert.ToInt32(LispDataType.Point2d));
              int tmp = rbarras[2].GetHashCode();
              ResultBuffer tmprb = new ResultBuffer(rbarras);
              // tmprb holds seven values, and its last one differs from rb1's, so the buffers are
              // asserted unequal.
              Assert(rb1 != tmprb);

              rei = tmprb.GetEnumerator();
              while (rei.MoveNext())
              {
                TypedValue cur = rei.Current;
                if (cur.TypeCode == Convert.ToInt32(DxfCode.BinaryChunk))
                {
                  WriteLine(byteArrToStr((byte[])cur.Value));
                }
                else
                {
                  WriteLine(cur.ToString());
                }
              }

              // If assigning XData throws, the inner and outer messages are logged and the test
              // goes on to append the text anyway.
              try
              {
                text.XData = rb;
                WriteLine("text.XData = rb done");
              }
              catch (System.Exception e)
              {
                if (e.InnerException != null)
                {
                  WriteToLog(e.InnerException.Message);
                }
                WriteToLog(e.Message);
              }
              btr.AppendEntity(text);

              // Filter buffer: an XDataStart marker followed by the registered application name
              // "TestRegApp".
              ResultBuffer xdataFilter = new ResultBuffer(new TypedValue[] { new TypedValue(Convert.ToInt32(DxfCode.XDataStart)), new TypedValue(Convert.ToInt32(DxfCode.ExtendedDataRegAppName), "TestRegApp") });
            }
            WriteLine("Out of using scope");
          }
          // The using blocks have already disposed the text and the block table record, so Commit
          // runs after both are closed.
          tx.Commit();
        }
      }
    }

    void ResultBuffer_Test()
    {
      try
      {
        // Copies three text values into a list through the enumerator. Enumerating the empty
        // buffer afterwards must yield nothing, so "hey2!" is not expected in the log. Any
        // exception here is logged and the equality checks below still run.
        ResultBuffer srcBuffer = new ResultBuffer();
        List<TypedValue> list = new List<TypedValue>();
        srcBuffer.Add(new TypedValue((int)DxfCode.Text, "acedinvokewrappertest"));
        srcBuffer.Add(new TypedValue((int)DxfCode.Text, "acedinvokewrappertest2"));
        srcBuffer.Add(new TypedValue((int)DxfCode.Text, "acedinvokewrappertest3"));

        ResultBufferEnumerator rb1Enum = srcBuffer.GetEnumerator();
        while (rb1Enum.MoveNext())
        {
          TypedValue tv = rb1Enum.Current;
          list.Add(tv);
        }

        ResultBuffer emptyBuffer = new ResultBuffer();
        List<TypedValue> tvList = new List<TypedValue>();
        rb1Enum = emptyBuffer.GetEnumerator();
        while (rb1Enum.MoveNext())
        {
          TypedValue tv = rb1Enum.Current;
          WriteToLog("hey2!");
          tvList.Add(tv);
        }

      }
      catch (System.Exception ex)
      {
        WriteToLog(ex.ToString() + Environment.NewLine);
      }

      ResultBuffer rb1 = new ResultBuffer();
      String str1 = "this is test text";
      String str2 = "this is another test text";
      rb1.Add(new TypedValue((int)DxfCode.Text, str1));
      rb1.Add(new TypedValue((int)DxfCode.Text, str2));
      ResultBuffer rb2 = new ResultBuffer();
      str1 = "this is test text";
      str2 = "this is another test text";
      rb2.Add(new TypedValue((int)DxfCode.Text, str1));
      rb2.Add(new TypedValue((int)DxfCode.Text, str2));
      // The buffers are distinct instances with equal codes and strings, and == is asserted to
      // return true, so comparison goes by content.
      bool b = (rb1 == rb2);
      WriteToLog("Same result buffers are same: " + b.ToString());
      Assert(b == true);

      ResultBuffer rb3 = new ResultBuffer();
      str1 = "this is test text";
      str2 = "this is another test text";
      rb3.Add(new TypedValue((int)DxfCode.Text, str1));
      rb3.Add(new TypedValue((int)DxfCode.Text, str2));
      ResultBuffer rb4 = new ResultBuffer();
      str1 = "this is test text";
      str2 = "this is another test text not like in the first one";
      rb4.Add(new TypedValue((int)DxfCode.Text, str1));
      rb4.Add(new TypedValue((int)DxfCode.Text, str2));
      // Only the second string differs, and the result must be false.
      b = (rb3 == rb4);
      WriteToLog("Different result buffers are same: " + b.ToString());
      Assert(b == false);

      ResultBuffer rb5 = new ResultBuffer();
      str1 = "this is test text";
      str2 = "this is another test text";
      rb5.Add(new TypedValue((int)DxfCode.Text, str1));
      rb5.Add(new TypedValue((int)DxfCode.Text, str2));
      ResultBuffer rb6 = new ResultBuffer();
      str1 = "this is test text";
      rb6.Add(new TypedValue((int)DxfCode.Text, str1));
      // rb6 is a one-item prefix of rb5, and the buffers must still compare unequal, so == also
      // checks length.
      b = (rb5 == rb6);
      WriteToLog("Different by length buffers are same: " + b.ToString());
      Assert(b == false);

      TypedValue tv5 = new TypedValue((int)DxfCode.Text, "some text");
      TypedValue tv6 = new TypedValue((int)DxfCode.Text, "some text");
      // TypedValue == compares type code and value, and equal string contents count as equal.
      b = (tv5 == tv6);
      WriteToLog("Same typedValues are same: " + b.ToString());
      Assert(b == true);

      TypedValue tv7 = new TypedValue((int)DxfCode.Text, "some text 1");
      TypedValue tv8 = new TypedValue((int)DxfCode.Text, "some text 2");
      b = (tv7 == tv8);
      WriteToLog("Different typedValues are same: " + b.ToString());
      Assert(b == false);
    }

    void WrongEvent(object sender, EventArgs e)
    {
      // Attached and detached in DBObjectTest with nothing raised in between; if it ever ran, the
      // exception would end the test.
      throw new System.Exception();
    }

    void DBObjectTest()
    {
      // Unlike ResultBufferTest, this test opens objects directly, without a transaction.
      using (Database db = CreateDatabase(true, true))
      {
        WriteLine("CreateDatabase(true, true) done");
        using (BlockTableRecord btr = (BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForWrite))
        {
          WriteLine("(BlockTableRecord)db.CurrentSpaceId.Open(OpenMode.ForWrite) done");
          using (DBText text = new DBText())
          {
            WriteLine("new DBText() done");

            ///Modifiable reactor list
            text.Cancelled += new EventHandler(delegate { WriteLine("Cancelled"); });
            // Each anonymous handler only logs its event name. No reference to them is kept, so
            // they cannot be unsubscribed later.
            text.Copied += new ObjectEventHandler(delegate { WriteLine("Copied"); });
            text.Erased += new ObjectErasedEventHandler(delegate { WriteLine("Erased"); });
            text.Goodbye += new EventHandler(delegate { WriteLine("Goodbye"); });
            text.Modified += new EventHandler(delegate { WriteLine("Modified"); });
            text.ModifiedXData += new EventHandler(delegate { WriteLine("ModifiedXData"); });
            text.ModifyUndone += new EventHandler(delegate { WriteLine("ModifyUndone"); });
            text.ObjectClosed += new ObjectClosedEventHandler(delegate { WriteLine("ObjectClosed"); });
            text.OpenedForModify += new EventHandler(delegate { WriteLine("OpenedForModify"); });
            text.Reappended += new EventHandler(delegate { WriteLine("Reappended"); });
            text.SubObjectModified += new ObjectEventHandler(delegate { WriteLine("SubObjectModified"); });
            text.Unappended += new EventHandler(delegate { WriteLine("Unappended"); });
            ///Transient reactor list
            foreach (RXObject reactor in text.GetTransientReactors())
            {
              // Prints the runtime type of each transient reactor currently attached to the text.
              WriteLine(reactor.GetType().FullName);
            }
            // The clone's properties are printed, then CopyFrom writes the clone back into text.
            object obj = text.Clone();
            WriteLine(obj.GetType().FullName);
            PrintAllProps(obj, true);

            text.CopyFrom((RXObject)obj);
            RXClass rxClass = text.GetRXClass();
            PrintAllProps(rxClass, true);
            // Looks up the RXClass of DBObject from its managed Type so its properties print next
            // to DBText's.
            RXClass rxClass1 = RXObject.GetClass(typeof(DBObject));
            PrintAllProps(rxClass1, true);

            ResultBuffer rb = new ResultBuffer();
            WriteLine("new ResultBuffer() done");
            // Unlike ResultBufferTest, this XData starts with an application name entry, "App111",
            // before the numeric and point values.
            rb.Add(new TypedValue(Convert.ToInt32(DxfCode.ExtendedDataRegAppName), "App111"));
            rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Double), 1.0));
            rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Double), 2.0));
            rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Point2d), new Point2d(1, 2)));
            rb.Add(new TypedValue(Convert.ToInt32(LispDataType.Point3d), new Point3d(1, 2, 3)));
            WriteLine(rb.ToString());
            ResultBufferEnumerator rei = rb.GetEnumerator();
            while (rei.MoveNext())
            {
              TypedValue cur = rei.Current;
              WriteLine(cur.ToString());
            }
            // AsArray and the ResultBuffer(TypedValue[]) constructor are used as a round trip, and
            // the rebuilt buffer is printed for comparison.
            TypedValue[] rbarr = rb.AsArray();
            foreach (TypedValue tmpcur in rbarr)
            {
              WriteLine(tmpcur.ToString());
            }
            WriteLine(new ResultBuffer(rbarr).ToString());

            try
            {
              text.XData = rb;
              WriteLine("text.XData = rb done");
            }
            catch (System.Exception e)
            {
              if (e.InnerException != null)
              {
                WriteToLog(e.InnerException.Message);
              }
              WriteToLog(e.Message);
            }
            btr.AppendEntity(text);
            WriteLine("btr.AppendEntity(text) done");
            // Read after AppendEntity, which is what gives the text its id in the block.
            ObjectId objid = text.ObjectId;
            
            using (DBText text1 = new DBText())
            {
              // text1 is appended before its string is set. CopyFrom then copies text1, with
              // "Sample", into text.
              btr.AppendEntity(text1);
              text1.TextString = "Sample";
              text.CopyFrom((RXObject)text1);

              text1.Goodbye += new EventHandler(WrongEvent);
              text1.Unappended += new EventHandler(WrongEvent);

              // Removal with fresh delegate instances matches the ones added above, because
              // method-group delegates compare by target and method.
              text1.Goodbye -= new EventHandler(WrongEvent);
              text1.Unappended -= new EventHandler(WrongEvent);
            }

            // The field stores a string, a 2d point, a 3d point and a nested ResultBuffer under
            // separate keys before it is attached to the text.
            Field field = new Field();
            WriteLine("Field field = new Field() done");
            field.SetFieldCode("SomeCode");
            field.SetData("Key1", "String");
            field.SetData("Key2", new Point2d(1, 2));
            field.SetData("Key3", new Point3d(1, 2, 3));
            ResultBuffer rb1 = new ResultBuffer();
            rb1.Add(new TypedValue(Convert.ToInt32(LispDataType.Double), 1.0));
            field.SetData("Key4", rb1);
            WriteLine("field.SetData() done");

            text.SetField(field);
            WriteLine("text.SetField(field) done");
          }
          WriteLine("Out of using scope");
        }
      }
    }

    void PrintDictionary(DBDictionary dict, int level, TransactionManager tm)
    {
      // Two spaces of indent per level: level 0 gives none and level 2 gives four.
      StringBuilder sLevel = new StringBuilder(level * 2);

      for (int i = 0; i < level; i++)
      {
        sLevel.Append("  ");
      }
      foreach (DBDictionaryEntry de in dict)
      {
        WriteLine(sLevel + "Name = " + de.Key);
        // Each entry is opened ForWrite through the transaction manager, because sub-dictionaries
        // get a new entry added.
        using (DBObject obj = tm.GetObject(de.Value, OpenMode.ForWrite, false))
        {
          if (obj is DBDictionary)
          {
            DBDictionary tmpDict = (DBDictionary)obj;
            if (tmpDict == null)
            {
              continue;
            }
            // Recursion happens before SetAt, so the new "Level<n>" entry is not visited in the
            // same walk. n is the parent's level, e.g. children of the root get "Level0".
            PrintDictionary(tmpDict, level + 1, tm);
            DBDictionary dictNew = new DBDictionary();
            tmpDict.SetAt("Level" + level.ToString(), dictNew);
            // The managed wrapper is disposed once SetAt has added the new dictionary to tmpDict.
            dictNew.Dispose();
          }
        }
      }
    }
  }
}
