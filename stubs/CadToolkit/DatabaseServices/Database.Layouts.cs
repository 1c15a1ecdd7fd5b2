// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its layout dictionary.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>
		/// The layouts, in the named objects dictionary under ACAD_LAYOUT; made the first time it is asked
		/// for, with "Model" showing model space and "Layout1" showing paper space.
		/// </summary>
		public ObjectId LayoutDictionaryId
		{
			get
			{
				var named = (DBDictionary)Find(NamedObjectsDictionaryId);
				if (named.Contains("ACAD_LAYOUT"))
					return named.GetAt("ACAD_LAYOUT");
				var layouts = new DBDictionary();
				ObjectId id = named.SetAt("ACAD_LAYOUT", layouts);
				var blocks = (BlockTable)Find(BlockTableId);
				if (blocks.Has(BlockTableRecord.ModelSpace))
					new Layout { LayoutName = "Model" }.AddToLayoutDictionary(this, blocks[BlockTableRecord.ModelSpace]);
				if (blocks.Has(BlockTableRecord.PaperSpace))
					new Layout { LayoutName = "Layout1", TabOrder = 1 }.AddToLayoutDictionary(this, blocks[BlockTableRecord.PaperSpace]);
				return id;
			}
		}
	}
}
