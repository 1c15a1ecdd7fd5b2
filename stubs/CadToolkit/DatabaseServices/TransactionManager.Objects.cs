// Stands in for the toolkit's transaction manager (Teigha.DatabaseServices.TransactionManager): what its open transactions hold, nesting, and graphics.
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public partial class TransactionManager
	{
		/// <summary>The objects every open transaction holds.</summary>
		public DBObjectCollection GetAllObjects()
		{
			var all = new DBObjectCollection();
			foreach (Transaction transaction in open)
				foreach (DBObject obj in transaction.objects)
					all.Add(obj);
			return all;
		}

		/// <summary>Whether the transaction is open with another open inside it.</summary>
		internal bool Nests(Transaction transaction)
		{
			return open.Contains(transaction) && TopTransaction != transaction;
		}

		/// <summary>The innermost open transaction; without one, opening through the manager is refused.</summary>
		internal Transaction Top => TopTransaction ?? throw new Runtime.Exception(ErrorStatus.NoActiveTransactions);

		/// <summary>The stand-in draws nothing, so it has no graphics to flush.</summary>
		public void QueueForGraphicsFlush()
		{
			throw new Runtime.Exception(ErrorStatus.NotImplementedYet);
		}
	}
}
