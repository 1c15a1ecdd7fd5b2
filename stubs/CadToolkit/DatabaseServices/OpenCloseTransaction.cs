// Stands in for the toolkit's open-close transaction (Teigha.DatabaseServices.OpenCloseTransaction): a transaction outside any manager's nesting.
namespace Teigha.DatabaseServices
{
	public class OpenCloseTransaction : Transaction
	{
		public OpenCloseTransaction() : base(null)
		{
		}
	}
}
