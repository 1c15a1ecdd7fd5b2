// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): header values of annotation and styles.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public bool AnnotativeDwg { get; set; }

		/// <summary>The current dimension style.</summary>
		public ObjectId Dimstyle { get; set; }

		/// <summary>The block of a leader's arrow; Null for the default closed filled arrow.</summary>
		public ObjectId Dimldrblk { get; set; }

		/// <summary>The current multileader style.</summary>
		public ObjectId MLeaderstyle { get; set; }
	}
}
