// Stands in for the toolkit's table style (Teigha.DatabaseServices.TableStyle): a named style in the drawing's table styles.
using System;

namespace Teigha.DatabaseServices
{
	public class TableStyle : DBObject
	{
		public TableStyle() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";

		/// <summary>Adds the style to the drawing's table styles under the name.</summary>
		public ObjectId PostTableStyleToDatabase(Database database, string styleName)
		{
			Name = styleName;
			return ((DBDictionary)database.TableStyleDictionaryId.Open(OpenMode.ForWrite)).SetAt(styleName, this);
		}
	}
}
