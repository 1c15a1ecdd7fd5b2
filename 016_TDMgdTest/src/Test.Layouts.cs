/*
 * Drives the layout manager through create, clone, copy, rename and delete operations on a fresh
 * database. Handlers that each print their event name log what fires. Only LayoutCreated is
 * subscribed for the first batch of operations; the full set is attached before the second batch
 * and detached before SaveAs. After each rename, the id returned by CreateLayout is compared with
 * GetLayoutId on the new name to confirm the same object was renamed. Two transactions follow: the
 * first reopens the first created layout and toggles its properties, and the second adds a new
 * Layout object to the layout dictionary.
 */
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace TD_MgdTest
{
  partial class Test : TestCore
  {
    #region LayoutEventHandler
    /// <summary>
    /// Each handler ignores its arguments and writes only the event name, so the output shows which
    /// events fired and in what order.
    /// </summary>
    void layMgr_PlotStyleTableChanged(object sender, PlotStyleTableChangedEventArgs e)
    {
      WriteLine("PlotStyleTableChanged");
    }
    void layMgr_LayoutCopied(object sender, LayoutCopiedEventArgs e)
    {
      WriteLine("LayoutCopied");
    }
    void layMgr_LayoutToBeRenamed(object sender, LayoutRenamedEventArgs e)
    {
      WriteLine("LayoutToBeRenamed");
    }
    void layMgr_LayoutRenamed(object sender, LayoutRenamedEventArgs e)
    {
      WriteLine("LayoutRenamed");
    }
    void layMgr_AbortLayoutRename(object sender, LayoutRenamedEventArgs e)
    {
      WriteLine("AbortLayoutRename");
    }
    void layMgr_LayoutToBeRemoved(object sender, LayoutEventArgs e)
    {
      WriteLine("LayoutToBeRemoved");
    }
    void layMgr_LayoutToBeCopied(object sender, LayoutEventArgs e)
    {
      WriteLine("LayoutToBeCopied");
    }
    void layMgr_LayoutSwitched(object sender, LayoutEventArgs e)
    {
      WriteLine("LayoutSwitched");
    }
    void layMgr_LayoutRemoved(object sender, LayoutEventArgs e) 
    {
      WriteLine("LayoutRemoved");
    }
    void layMgr_LayoutCreated(object sender, LayoutEventArgs e)
    {
      WriteLine("LayoutCreated");
    }
    void layMgr_AbortLayoutRemoved(object sender, LayoutEventArgs e)
    {
      WriteLine("AbortLayoutRemoved");
    }
    void layMgr_AbortLayoutCopied(object sender, LayoutEventArgs e)
    {
      WriteLine("AbortLayoutCopied");
    }
    #endregion
    void LayoutTest()
    {
      using (Database db = CreateDatabase(true, true))
      {
        // Handlers added to this manager stay attached until they are removed with -=, which the
        // end of the method does.
        LayoutManager layMgr = LayoutManager.Current;

        // LayoutCreated is subscribed here and again before the second batch. A C# event keeps
        // both subscriptions, and each -= removes only one.
        layMgr.LayoutCreated += new LayoutEventHandler(layMgr_LayoutCreated);

        int layNum = layMgr.LayoutCount;
        String curLayout = layMgr.CurrentLayout;

        // The returned id is kept so the rename check and the first transaction can reach the same
        // layout by id.
        ObjectId layout123 = layMgr.CreateLayout("123");
        // CloneLayout copies layout "123" under the name "5782", and CopyLayout then duplicates
        // "5782" as "5783".
        ObjectId layout5782 = layMgr.CloneLayout("123", "5782", 1);
        layMgr.CopyLayout("5782", "5783");
        // After the rename, GetLayoutId on "578" must return the id captured at creation.
        layMgr.RenameLayout("123", "578");
        Assert(layMgr.GetLayoutId("578") == layout123);
        // Of the three layouts created, only "5782" is deleted, so "578" and "5783" remain.
        layMgr.DeleteLayout("5782");
        // This requires that the new database already contains a layout named "Layout1".
        layMgr.CurrentLayout = "Layout1";

        layMgr.AbortLayoutRemoved += new LayoutEventHandler(layMgr_AbortLayoutRemoved);
        layMgr.LayoutCreated += new LayoutEventHandler(layMgr_LayoutCreated);
        layMgr.LayoutRemoved += new LayoutEventHandler(layMgr_LayoutRemoved);
        layMgr.LayoutSwitched += new LayoutEventHandler(layMgr_LayoutSwitched);
        layMgr.LayoutToBeCopied += new LayoutEventHandler(layMgr_LayoutToBeCopied);
        layMgr.LayoutToBeRemoved += new LayoutEventHandler(layMgr_LayoutToBeRemoved);
        layMgr.AbortLayoutRename += new LayoutRenamedEventHandler(layMgr_AbortLayoutRename);
        layMgr.LayoutRenamed += new LayoutRenamedEventHandler(layMgr_LayoutRenamed);
        layMgr.LayoutToBeRenamed += new LayoutRenamedEventHandler(layMgr_LayoutToBeRenamed);
        layMgr.LayoutCopied += new LayoutCopiedEventHandler(layMgr_LayoutCopied);
        layMgr.PlotStyleTableChanged += new PlotStyleTableChangedEventHandler(layMgr_PlotStyleTableChanged);

        // The same sequence runs with fresh names, now with every handler attached. "123new" ends
        // as "5sd5sd" and "5sd" is deleted, leaving "5sd5sd" and "5sd2".
        ObjectId layout123New = layMgr.CreateLayout("123new");
        ObjectId layout5sd = layMgr.CloneLayout("123new", "5sd", 1);
        layMgr.CopyLayout("5sd", "5sd2");
        layMgr.RenameLayout("123new", "5sd5sd");
        Assert(layMgr.GetLayoutId("5sd5sd") == layout123New);
        layMgr.DeleteLayout("5sd");

        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          // Opens the layout created in the first pass through the transaction.
          Layout lay = (Layout)layout123.GetObject(OpenMode.ForWrite);
          ObjectIdCollection viewports = lay.GetViewports();

          // Each toggle reads a value, writes its negation and asserts that the change took
          // effect.
          bool bVis = lay.AnnoAllVisible;
          lay.AnnoAllVisible = !bVis;
          Assert(lay.AnnoAllVisible != bVis);

          bVis = lay.TabSelected;
          lay.TabSelected = !bVis;
          Assert(lay.TabSelected != bVis);

          // layNum is reused to hold the old tab order, and the assert fails if the layout was
          // already at tab position 5.
          layNum = lay.TabOrder;
          lay.TabOrder = 5;
          Assert(lay.TabOrder != layNum);

          String name = lay.LayoutName;
          Extents2d extents = lay.Limits;
          // Limits is a 2D extents and Extents a 3D extents, and both are printed through
          // ToString.
          WriteLine(String.Format("Layout.Limits = {0}", extents.ToString()));

          Extents3d extnts3d = lay.Extents;
          WriteLine(String.Format("Layout.Extents = {0}", extnts3d.ToString()));

          ObjectId block_id = lay.BlockTableRecordId;
          WriteLine(String.Format("Layout.BlockTableRecordId = {0}", block_id.ToString()));

          ObjectId vport_id = lay.CurrentViewportId;

          // The commit keeps the toggled properties and the new tab order.
          tr.Commit();
        }

        using (Transaction tr = db.TransactionManager.StartTransaction())
        {
          // The current space block record is opened through its id, and the finally block
          // disposes that wrapper even if a layout call throws.
          BlockTableRecord blkRec = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForWrite);
          try
          {
            Layout lay = new Layout();
            // AddToLayoutDictionary adds the new layout to db's layout dictionary using the block
            // record id passed in. Its name and block record id are assigned afterwards.
            ObjectId id = lay.AddToLayoutDictionary(db, blkRec.Id);
            lay.LayoutName = "new Layout";
            lay.BlockTableRecordId = blkRec.Id;
            lay.Dispose();
          }
          finally
          {
            if (blkRec != null)
              ((IDisposable)blkRec).Dispose();
          }
          tr.Commit();
        }

        // -= removes a subscription that matches on target and method. AbortLayoutCopied was never
        // attached, and removing a delegate that is not subscribed has no effect.
        layMgr.AbortLayoutCopied -= new LayoutEventHandler(layMgr_AbortLayoutCopied);
        layMgr.AbortLayoutRemoved -= new LayoutEventHandler(layMgr_AbortLayoutRemoved);
        layMgr.LayoutCreated -= new LayoutEventHandler(layMgr_LayoutCreated);
        layMgr.LayoutRemoved -= new LayoutEventHandler(layMgr_LayoutRemoved);
        layMgr.LayoutSwitched -= new LayoutEventHandler(layMgr_LayoutSwitched);
        layMgr.LayoutToBeCopied -= new LayoutEventHandler(layMgr_LayoutToBeCopied);
        layMgr.LayoutToBeRemoved -= new LayoutEventHandler(layMgr_LayoutToBeRemoved);
        layMgr.AbortLayoutRename -= new LayoutRenamedEventHandler(layMgr_AbortLayoutRename);
        layMgr.LayoutRenamed -= new LayoutRenamedEventHandler(layMgr_LayoutRenamed);
        layMgr.LayoutToBeRenamed -= new LayoutRenamedEventHandler(layMgr_LayoutToBeRenamed);
        layMgr.LayoutCopied -= new LayoutCopiedEventHandler(layMgr_LayoutCopied);
        layMgr.PlotStyleTableChanged -= new PlotStyleTableChangedEventHandler(layMgr_PlotStyleTableChanged);

        // SaveAs runs after both transactions have committed and all handlers have been detached.
        SaveAs(db, "LayoutTest_");
      }
    }
  }
}
