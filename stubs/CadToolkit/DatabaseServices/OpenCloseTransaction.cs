// Stands in for the toolkit's open-close transaction (Teigha.DatabaseServices.OpenCloseTransaction): a transaction that opens and closes objects as they are asked for.
namespace Teigha.DatabaseServices
{
	/// <summary>Made on its own, it belongs to no manager and holds what it opens; started by a manager, it is that manager's innermost transaction.</summary>
	public class OpenCloseTransaction : Transaction
	{
		public OpenCloseTransaction() : base(null)
		{
		}

		internal OpenCloseTransaction(TransactionManager manager) : base(manager)
		{
		}
	}
}
