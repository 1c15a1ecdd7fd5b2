// Stands in for the toolkit's transaction (Teigha.DatabaseServices.Transaction): ending it without its changes.
namespace Teigha.DatabaseServices
{
	public partial class Transaction
	{
		/// <summary>Ends the transaction; the stand-in keeps no undo, so its changes stay.</summary>
		public void Abort()
		{
			manager?.End(this);
		}
	}
}
