// Stands in for the drawing toolkit's summary of a drawing (Teigha.DatabaseServices.DatabaseSummaryInfo).
using System.Collections;
using System.Collections.Specialized;

namespace Teigha.DatabaseServices
{
	/// <summary>A drawing's title, author and the like, and its custom properties; made by a builder.</summary>
	public sealed class DatabaseSummaryInfo
	{
		internal DatabaseSummaryInfo(DatabaseSummaryInfoBuilder builder)
		{
			Author = builder.Author;
			Comments = builder.Comments;
			HyperlinkBase = builder.HyperlinkBase;
			Keywords = builder.Keywords;
			LastSavedBy = builder.LastSavedBy;
			RevisionNumber = builder.RevisionNumber;
			Subject = builder.Subject;
			Title = builder.Title;
			var properties = new OrderedDictionary();
			foreach (DictionaryEntry entry in builder.CustomPropertyTable)
				properties.Add(entry.Key, entry.Value);
			CustomProperties = properties;
		}

		public string Author { get; }
		public string Comments { get; }
		public string HyperlinkBase { get; }
		public string Keywords { get; }
		public string LastSavedBy { get; }
		public string RevisionNumber { get; }
		public string Subject { get; }
		public string Title { get; }
		public IDictionary CustomProperties { get; }
	}
}
