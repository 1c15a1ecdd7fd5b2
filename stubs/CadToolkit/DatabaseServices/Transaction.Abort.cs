// Stands in for the toolkit's transaction (Teigha.DatabaseServices.Transaction): ending it without its changes.
namespace Teigha.DatabaseServices
{
	public partial class Transaction
	{
		/// <summary>Ends the transaction as ending it without Commit does: the objects opened in it are put back as they were, those added taken out.</summary>
		public void Abort()
		{
			Dispose();
		}
	}
}
