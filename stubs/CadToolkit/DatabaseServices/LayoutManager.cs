// Stands in for the drawing toolkit's layout manager (Teigha.DatabaseServices.LayoutManager): the working drawing's layouts.
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Creates, copies, renames, deletes and switches the layouts of the working drawing (those in its
	/// layout dictionary, by name without regard to case), raising its events around each change.
	/// The current layout is "Model" while the drawing's TILEMODE is on; switching to another layout
	/// turns it off. Nothing here is refused, so no change is aborted.
	/// </summary>
	public class LayoutManager
	{
		string currentPaperLayout = "Layout1";

		LayoutManager()
		{
		}

		public static LayoutManager Current { get; } = new LayoutManager();

#pragma warning disable 67
		public event LayoutEventHandler LayoutCreated, LayoutRemoved, LayoutSwitched, LayoutToBeCopied, LayoutToBeRemoved, AbortLayoutRemoved, AbortLayoutCopied;
		public event LayoutRenamedEventHandler LayoutToBeRenamed, LayoutRenamed, AbortLayoutRename;
		public event LayoutCopiedEventHandler LayoutCopied;
		public event PlotStyleTableChangedEventHandler PlotStyleTableChanged;
#pragma warning restore 67

		static Database Database => HostApplicationServices.WorkingDatabase;

		public string CurrentLayout
		{
			get => Database == null || Database.TileMode ? "Model" : currentPaperLayout;
			set
			{
				Layout layout = Find(value);
				Database.TileMode = layout.BlockTableRecordId == ((BlockTable)Database.Find(Database.BlockTableId))[BlockTableRecord.ModelSpace];
				currentPaperLayout = layout.LayoutName;
				LayoutSwitched?.Invoke(this, new LayoutEventArgs());
			}
		}

		public int LayoutCount => Layouts().Count();

		public ObjectId GetLayoutId(string name)
		{
			return Find(name).ObjectId;
		}

		/// <summary>A new layout at the end of the tabs, showing a new paper space block.</summary>
		public ObjectId CreateLayout(string newName)
		{
			Layout layout = Add(new Layout { LayoutName = newName, TabOrder = LayoutCount });
			LayoutCreated?.Invoke(this, new LayoutEventArgs());
			return layout.ObjectId;
		}

		/// <summary>A copy of the layout and of its block's entities, at the tab given.</summary>
		public ObjectId CloneLayout(string copyName, string newName, int newTabOrder)
		{
			Layout layout = Copy(copyName, newName, newTabOrder);
			LayoutCreated?.Invoke(this, new LayoutEventArgs());
			return layout.ObjectId;
		}

		public void CopyLayout(string copyName, string newName)
		{
			LayoutToBeCopied?.Invoke(this, new LayoutEventArgs());
			Copy(copyName, newName, LayoutCount);
			LayoutCopied?.Invoke(this, new LayoutCopiedEventArgs());
		}

		public void RenameLayout(string oldName, string newName)
		{
			Layout layout = Find(oldName);
			LayoutToBeRenamed?.Invoke(this, new LayoutRenamedEventArgs());
			layout.LayoutName = newName;
			LayoutRenamed?.Invoke(this, new LayoutRenamedEventArgs());
		}

		/// <summary>Erases the layout and its block.</summary>
		public void DeleteLayout(string delName)
		{
			Layout layout = Find(delName);
			LayoutToBeRemoved?.Invoke(this, new LayoutEventArgs());
			var layouts = (DBDictionary)Database.Find(Database.LayoutDictionaryId);
			layouts.Remove(layouts.First(entry => entry.Value == layout.ObjectId).Key);
			Database.Find(layout.BlockTableRecordId).Erase();
			layout.Erase();
			LayoutRemoved?.Invoke(this, new LayoutEventArgs());
		}

		Layout[] Layouts()
		{
			return ((DBDictionary)Database.Find(Database.LayoutDictionaryId)).Select(entry => Database.Find(entry.Value)).OfType<Layout>().ToArray();
		}

		Layout Find(string name)
		{
			Layout layout = Layouts().FirstOrDefault(l => String.Equals(l.LayoutName, name, StringComparison.OrdinalIgnoreCase));
			if (layout == null)
				throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound);
			return layout;
		}

		/// <summary>Puts the layout in the dictionary with a new paper space block of its own.</summary>
		Layout Add(Layout layout)
		{
			var blocks = (BlockTable)Database.Find(Database.BlockTableId);
			int n = 0;
			while (blocks.Has(BlockTableRecord.PaperSpace + n))
				n++;
			layout.AddToLayoutDictionary(Database, blocks.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace + n }));
			return layout;
		}

		Layout Copy(string copyName, string newName, int tabOrder)
		{
			Layout source = Find(copyName);
			var copy = new Layout();
			copy.CopyFrom(source);
			copy.LayoutName = newName;
			copy.TabOrder = tabOrder;
			Add(copy);
			var block = (BlockTableRecord)Database.Find(copy.BlockTableRecordId);
			foreach (ObjectId id in (BlockTableRecord)Database.Find(source.BlockTableRecordId))
				block.AppendEntity((Entity)DwgFile.Copy(Database.Find(id), other => other));
			return copy;
		}
	}
}
