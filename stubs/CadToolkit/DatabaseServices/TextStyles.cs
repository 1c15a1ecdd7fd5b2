// Part of the toolkit stand-in: a text style named by a text, and the name of a style record, shared by DBText and MText.
namespace Teigha.DatabaseServices
{
	static class TextStyles
	{
		/// <summary>The style record of that name in the drawing; Null when the drawing has none.</summary>
		internal static ObjectId Find(Database database, string name)
		{
			if (database == null || database.TextStyleTableId.IsNull)
				return ObjectId.Null;
			var styles = (TextStyleTable)database.Find(database.TextStyleTableId);
			return styles.Has(name) ? styles[name] : ObjectId.Null;
		}

		/// <summary>The record's name; null for a null id.</summary>
		internal static string Name(ObjectId id)
		{
			return id.IsNull ? null : ((TextStyleTableRecord)id.Database.Find(id)).Name;
		}
	}
}
