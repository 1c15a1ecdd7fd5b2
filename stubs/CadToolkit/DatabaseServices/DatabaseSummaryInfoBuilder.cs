// Stands in for the drawing toolkit's maker of drawing summaries (Teigha.DatabaseServices.DatabaseSummaryInfoBuilder).
using System.Collections;
using System.Collections.Specialized;

namespace Teigha.DatabaseServices
{
	public class DatabaseSummaryInfoBuilder
	{
		public DatabaseSummaryInfoBuilder()
		{
			Author = Comments = HyperlinkBase = Keywords = LastSavedBy = RevisionNumber = Subject = Title = "";
		}

		/// <summary>Starts from an existing summary.</summary>
		public DatabaseSummaryInfoBuilder(DatabaseSummaryInfo info)
		{
			Author = info.Author;
			Comments = info.Comments;
			HyperlinkBase = info.HyperlinkBase;
			Keywords = info.Keywords;
			LastSavedBy = info.LastSavedBy;
			RevisionNumber = info.RevisionNumber;
			Subject = info.Subject;
			Title = info.Title;
			foreach (DictionaryEntry entry in info.CustomProperties)
				CustomPropertyTable.Add(entry.Key, entry.Value);
		}

		public string Author { get; set; }
		public string Comments { get; set; }
		public string HyperlinkBase { get; set; }
		public string Keywords { get; set; }
		public string LastSavedBy { get; set; }
		public string RevisionNumber { get; set; }
		public string Subject { get; set; }
		public string Title { get; set; }
		public IDictionary CustomPropertyTable { get; } = new OrderedDictionary();

		public DatabaseSummaryInfo ToDatabaseSummaryInfo()
		{
			return new DatabaseSummaryInfo(this);
		}
	}
}
