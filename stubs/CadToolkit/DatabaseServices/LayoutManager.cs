// Stands in for the drawing toolkit's layout manager (Teigha.DatabaseServices.LayoutManager): the working drawing's layouts.
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Acts on the working database's layouts, raising its events around each change. Making a paper
	/// layout current sets TILEMODE 0, and "Model" sets it back; the stand-in still draws in model space
	/// (CurrentSpaceId). Nothing here is given up half way, so no abort event is raised.
	/// </summary>
	public class LayoutManager
	{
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

		static Database Working => HostApplicationServices.WorkingDatabase;

		public string CurrentLayout
		{
			get => Working.CurrentLayoutName;
			set
			{
				Layout layout = Working.LayoutOf(value) ?? throw new Runtime.Exception("eKeyNotFound: no layout " + value + ".");
				Working.TileMode = layout.ModelType;
				if (!layout.ModelType)
					Working.currentPaperLayout = layout.LayoutName;
				LayoutSwitched?.Invoke(this, new LayoutEventArgs());
			}
		}

		public int LayoutCount => Working.Layouts.Count();

		public ObjectId GetLayoutId(string name)
		{
			return Working.LayoutOf(name)?.ObjectId ?? ObjectId.Null;
		}

		/// <summary>A new paper layout with a block of its own.</summary>
		public ObjectId CreateLayout(string newLayoutName)
		{
			ObjectId id = Create(newLayoutName);
			LayoutCreated?.Invoke(this, new LayoutEventArgs());
			return id;
		}

		/// <summary>A new paper layout with copies of the layout's entities and its settings, at the tab order given.</summary>
		public ObjectId CloneLayout(string layoutName, string copyName, int layoutTabOrder)
		{
			ObjectId id = Clone(layoutName, copyName, layoutTabOrder);
			LayoutCreated?.Invoke(this, new LayoutEventArgs());
			return id;
		}

		public void CopyLayout(string copyname, string newname)
		{
			Layout source = Working.LayoutOf(copyname) ?? throw new Runtime.Exception("eKeyNotFound: no layout " + copyname + ".");
			LayoutToBeCopied?.Invoke(this, new LayoutEventArgs());
			Clone(copyname, newname, source.TabOrder + 1);
			LayoutCopied?.Invoke(this, new LayoutCopiedEventArgs());
		}

		public void RenameLayout(string oldName, string newName)
		{
			Layout layout = Working.LayoutOf(oldName) ?? throw new Runtime.Exception("eKeyNotFound: no layout " + oldName + ".");
			LayoutToBeRenamed?.Invoke(this, new LayoutRenamedEventArgs());
			DBDictionary layouts = Working.Layouts;
			layouts.Remove(oldName);
			layouts.SetAt(newName, layout);
			layout.LayoutName = newName;
			if (Working.currentPaperLayout == oldName)
				Working.currentPaperLayout = newName;
			LayoutRenamed?.Invoke(this, new LayoutRenamedEventArgs());
		}

		/// <summary>Removes a paper layout and its block; model space's layout stays.</summary>
		public void DeleteLayout(string delLayout)
		{
			Layout layout = Working.LayoutOf(delLayout) ?? throw new Runtime.Exception("eKeyNotFound: no layout " + delLayout + ".");
			if (layout.ModelType)
				throw new Runtime.Exception("eDelUnableToSetCurrent: the model layout cannot be deleted.");
			LayoutToBeRemoved?.Invoke(this, new LayoutEventArgs());
			Working.Layouts.Remove(delLayout);
			Working.Find(layout.BlockTableRecordId).Erase();
			layout.Erase();
			LayoutRemoved?.Invoke(this, new LayoutEventArgs());
		}

		static ObjectId Create(string newLayoutName)
		{
			if (Working.LayoutOf(newLayoutName) != null)
				throw new Runtime.Exception("eDuplicateKey: the layout " + newLayoutName + " is there already.");
			return Working.AddLayout(newLayoutName, Working.NewPaperSpace(), false);
		}

		static ObjectId Clone(string layoutName, string copyName, int layoutTabOrder)
		{
			Layout source = Working.LayoutOf(layoutName) ?? throw new Runtime.Exception("eKeyNotFound: no layout " + layoutName + ".");
			var copy = (Layout)Working.Find(Create(copyName));
			ObjectId block = copy.BlockTableRecordId;
			copy.CopyFrom((Runtime.RXObject)source);
			copy.LayoutName = copyName;
			copy.ModelType = false;
			copy.TabOrder = layoutTabOrder;
			copy.BlockTableRecordId = block;
			var entities = (BlockTableRecord)Working.Find(source.BlockTableRecordId);
			Working.DeepCloneObjects(new ObjectIdCollection(entities.Cast<ObjectId>().ToArray()), block, new IdMapping(), false);
			return copy.ObjectId;
		}
	}
}
