// Stands in for the toolkit's multiline text (Teigha.DatabaseServices.MText): its format codes and text style by id, beside MText.Text.cs and MText.Properties.cs.
namespace Teigha.DatabaseServices
{
	public partial class MText
	{
		public const string AlignChange = "\\A";
		public const string BlockBegin = "{";
		public const string BlockEnd = "}";
		public const string ColorChange = "\\C";
		public const string FontChange = "\\F";
		public const string HeightChange = "\\H";
		public const string LineBreak = "\\P";
		public const string NonBreakSpace = "\\~";
		public const string ObliqueChange = "\\Q";
		public const string OverlineOff = "\\o";
		public const string OverlineOn = "\\O";
		public const string ParagraphBreak = "\\P";
		public const string StackStart = "\\S";
		public const string TrackChange = "\\T";
		public const string UnderlineOff = "\\l";
		public const string UnderlineOn = "\\L";
		public const string WidthChange = "\\W";

		/// <summary>The record of the text style named by TextStyleName, in the text's drawing (Null when none); setting it takes the record's name.</summary>
		public ObjectId TextStyleId
		{
			get => TextStyles.Find(Database, TextStyleName);
			set => TextStyleName = TextStyles.Name(value) ?? TextStyleName;
		}
	}
}
