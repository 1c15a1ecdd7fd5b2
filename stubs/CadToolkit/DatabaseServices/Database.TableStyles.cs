// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its table styles and the current one.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		ObjectId tablestyle;

		public ObjectId TableStyleDictionaryId => NamedDictionary("ACAD_TABLESTYLE");

		/// <summary>The current table style; unset, the drawing's Standard style, made the first time it is asked for.</summary>
		public ObjectId Tablestyle
		{
			get
			{
				if (!tablestyle.IsNull)
					return tablestyle;
				var styles = (DBDictionary)Find(TableStyleDictionaryId);
				return styles.Contains("Standard") ? styles.GetAt("Standard") : styles.SetAt("Standard", new TableStyle { Name = "Standard" });
			}
			set => tablestyle = value;
		}
	}
}
