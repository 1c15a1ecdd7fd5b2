// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its layouts.
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The current layout's name; "Model" is model space (TILEMODE 1).</summary>
		internal string CurrentLayoutName => TileMode ? "Model" : currentPaperLayout ?? "Layout1";
		internal string currentPaperLayout;

		/// <summary>
		/// The layouts, under ACAD_LAYOUT in the named objects dictionary. The first time it is asked
		/// for, a drawing with model and paper space gets "Model" and "Layout1" for them.
		/// </summary>
		public ObjectId LayoutDictionaryId
		{
			get
			{
				var named = (DBDictionary)Find(NamedObjectsDictionaryId);
				if (named.Contains("ACAD_LAYOUT"))
					return named.GetAt("ACAD_LAYOUT");
				ObjectId id = named.SetAt("ACAD_LAYOUT", new DBDictionary());
				var blocks = (BlockTable)Find(BlockTableId);
				if (blocks != null && blocks.Has(BlockTableRecord.ModelSpace))
					AddLayout("Model", blocks[BlockTableRecord.ModelSpace], true);
				if (blocks != null && blocks.Has(BlockTableRecord.PaperSpace))
					AddLayout("Layout1", blocks[BlockTableRecord.PaperSpace], false);
				return id;
			}
		}

		internal DBDictionary Layouts => (DBDictionary)Find(LayoutDictionaryId);

		internal Layout LayoutOf(string name)
		{
			DBDictionary layouts = Layouts;
			return layouts.Contains(name) ? (Layout)Find(layouts.GetAt(name)) : null;
		}

		internal ObjectId AddLayout(string name, ObjectId block, bool modelType)
		{
			var layout = new Layout { LayoutName = name, ModelType = modelType, TabOrder = modelType ? 0 : Layouts.Count(e => !((Layout)Find(e.Value)).ModelType) + 1 };
			layout.BlockTableRecordId = block;
			return Layouts.SetAt(name, layout);
		}

		/// <summary>A new paper space block for a new layout: *Paper_Space0, *Paper_Space1 and so on.</summary>
		internal ObjectId NewPaperSpace()
		{
			var blocks = (BlockTable)Find(BlockTableId);
			int n = 0;
			while (blocks.Has(BlockTableRecord.PaperSpace + n))
				n++;
			return blocks.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace + n });
		}
	}
}
