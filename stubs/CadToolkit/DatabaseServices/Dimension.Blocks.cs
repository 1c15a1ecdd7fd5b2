// Stands in for the toolkit's dimension (Teigha.DatabaseServices.Dimension): its arrow blocks by id.
namespace Teigha.DatabaseServices
{
	public abstract partial class Dimension
	{
		/// <summary>The arrow blocks by id; the names (Dimblks, Dimblk1s, Dimblk2s) are kept on their own.</summary>
		public ObjectId Dimblk { get; set; }
		public ObjectId Dimblk1 { get; set; }
		public ObjectId Dimblk2 { get; set; }
	}
}
