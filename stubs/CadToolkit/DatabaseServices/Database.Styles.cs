// Stands in for the toolkit's database (Teigha.DatabaseServices): current styles, registered applications, annotation scales and inserting a drawing as a block, beside Database.cs.
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		// Header values.
		public ObjectId Textstyle { get; set; }
		public ObjectId Dimstyle { get; set; }

		public ObjectContextManager ObjectContextManager { get; } = new ObjectContextManager();

		/// <summary>The named objects' dictionary of multileader styles, made with the style Standard when it is first asked for.</summary>
		public ObjectId MLeaderStyleDictionaryId
		{
			get
			{
				const string name = "ACAD_MLEADERSTYLE";
				var nod = (DBDictionary)Find(NamedObjectsDictionaryId);
				if (nod.Contains(name))
					return nod.GetAt(name);
				var styles = new DBDictionary();
				ObjectId id = nod.SetAt(name, styles);
				styles.SetAt("Standard", new MLeaderStyle { Name = "Standard" });
				return id;
			}
		}

		/// <summary>
		/// Makes a block of the name from the model space of the other drawing (its entities copied by
		/// their saved properties, its base point as the block's origin).
		/// </summary>
		public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
		{
			var block = new BlockTableRecord { Name = blockName, Origin = dataBase.Insbase };
			((BlockTable)Find(BlockTableId)).Add(block);
			foreach (ObjectId id in (BlockTableRecord)dataBase.Find(dataBase.CurrentSpaceId))
			{
				DBObject source = dataBase.Find(id);
				var copy = (Entity)System.Activator.CreateInstance(source.GetType(), true);
				foreach (var property in DwgFile.Saved(source.GetType()).Where(p => p.PropertyType != typeof(ObjectId) && p.GetValue(source) != null))
					property.SetValue(copy, property.GetValue(source));
				block.AppendEntity(copy);
			}
			return block.ObjectId;
		}
	}
}
