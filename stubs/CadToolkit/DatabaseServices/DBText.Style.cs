// Stands in for the toolkit's text (Teigha.DatabaseServices.DBText): its text style by id.
namespace Teigha.DatabaseServices
{
	public partial class DBText
	{
		/// <summary>The record of the style named by TextStyleName, in the text's drawing (Null when none); setting it takes the record's name.</summary>
		public ObjectId TextStyleId
		{
			get => TextStyles.Find(Database, TextStyleName);
			set => TextStyleName = TextStyles.Name(value) ?? TextStyleName;
		}
	}
}
