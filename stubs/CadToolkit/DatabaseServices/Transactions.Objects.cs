// Stands in for the drawing toolkit's transactions: the objects each one holds, how many are open, and open-close transactions.
using System;
using System.Linq;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An object opened while a transaction is on top, or added to it as newly created, is held by
	/// that transaction, unless an open transaction already holds it. A transaction lets go of its
	/// objects when it ends (committing does not hand them to the one below). An open transaction with
	/// another open inside it opens nothing. An object a transaction holds belongs to it, not to its
	/// wrapper (AutoDelete is off).
	/// </summary>
	public partial class TransactionManager : IDisposable
	{
		public int NumberOfActiveTransactions => open.Count;

		/// <summary>A transaction that opens and closes objects as they are asked for: it holds them like any other, and adding one twice is let be.</summary>
		public OpenCloseTransaction StartOpenCloseTransaction()
		{
			var transaction = new OpenCloseTransaction(this);
			open.Add(transaction);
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
			if (obj != null)
				obj.AutoDelete = false;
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

		internal bool IsOpenClose => this is OpenCloseTransaction;

		public int NumberOfOpenedObjects => objects.Count;

		/// <summary>Opens through the manager, or (for an open-close transaction of no manager) holds the object itself.</summary>
		DBObject Open(DBObject obj)
		{
			if (manager == null)
			{
				if (!objects.Contains(obj))
					objects.Add(obj);
				obj.AutoDelete = false;
				return obj;
			}
			if (manager.Nests(this))
				throw new InvalidOperationException("An outer transaction cannot open objects while an inner one is open.");
			return manager.Track(obj);
		}

		public TransactionManager TransactionManager => manager;

		public DBObjectCollection GetAllObjects()
		{
			var all = new DBObjectCollection();
			foreach (DBObject obj in objects)
				all.Add(obj);
			return all;
		}

		/// <summary>
		/// The transaction takes the new object, which must be in the drawing already (eNotInDatabase);
		/// one that an open transaction holds already is refused (eNotNewlyCreated), except by an
		/// open-close transaction. With false it lets the object go, back to its wrapper.
		/// </summary>
		public void AddNewlyCreatedDBObject(DBObject obj, bool add)
		{
			if (!add)
			{
				objects.Remove(obj);
				obj.AutoDelete = true;
				return;
			}
			if (obj.ObjectId.IsNull)
				throw new Runtime.Exception(Runtime.ErrorStatus.NotInDatabase);
			if (manager != null && manager.Holds(obj) || objects.Contains(obj))
			{
				if (IsOpenClose)
					return;
				throw new Runtime.Exception("eNotNewlyCreated");
			}
			objects.Add(obj);
			obj.AutoDelete = false;
		}
	}
}
