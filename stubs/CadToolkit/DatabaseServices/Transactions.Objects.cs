// Stands in for the drawing toolkit's transactions: the objects each one holds, how many are open, and open-close transactions.
using System;
using System.Linq;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An object opened while a transaction is on top, or added to it as newly created, is held by
	/// that transaction, unless an open transaction already holds it. A transaction lets go of its
	/// objects when it ends (committing does not hand them to the one below).
	/// </summary>
	public partial class TransactionManager : IDisposable
	{
		public int NumberOfActiveTransactions => open.Count;

		/// <summary>A transaction that opens and closes objects as they are asked for: it holds them like any other, and adding one twice is let be.</summary>
		public Transaction StartOpenCloseTransaction()
		{
			Transaction transaction = StartTransaction();
			transaction.IsOpenClose = true;
			return transaction;
		}

		internal bool Holds(DBObject obj)
		{
			return open.Any(t => t.objects.Contains(obj));
		}

		internal DBObject Track(DBObject obj)
		{
			if (TopTransaction != null && !Holds(obj))
				TopTransaction.objects.Add(obj);
			return obj;
		}

		/// <summary>The manager belongs to its database, which keeps it: disposing a reference to it changes nothing.</summary>
		public void Dispose()
		{
		}
	}

	public partial class Transaction
	{
		internal readonly List<DBObject> objects = new List<DBObject>();

		internal bool IsOpenClose { get; set; }

		public TransactionManager TransactionManager => manager;

		public DBObjectCollection GetAllObjects()
		{
			var all = new DBObjectCollection();
			foreach (DBObject obj in objects)
				all.Add(obj);
			return all;
		}

		/// <summary>The transaction takes the new object; one that an open transaction holds already is refused (eNotNewlyCreated), except by an open-close transaction.</summary>
		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
			if (!add)
				return;
			if (manager.Holds(obj))
			{
				if (IsOpenClose)
					return;
				throw new Runtime.Exception("eNotNewlyCreated");
			}
			objects.Add(obj);
		}
	}
}
