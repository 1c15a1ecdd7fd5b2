// Stands in for the drawing toolkit's transactions: they hand back the database's own objects.
using System;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public partial class TransactionManager
	{
		readonly List<Transaction> open = new List<Transaction>();

		internal TransactionManager()
		{
		}

		public Transaction TopTransaction => open.Count == 0 ? null : open[open.Count - 1];

		public Transaction StartTransaction()
		{
			var transaction = new Transaction(this);
			open.Add(transaction);
			return transaction;
		}

		internal void End(Transaction transaction)
		{
			open.Remove(transaction);
			transaction.objects.Clear();
		}
	}

	/// <summary>Changes take effect at once; the stand-in keeps no undo, so ending without Commit keeps them too.</summary>
	public partial class Transaction : DisposableWrapper
	{
		readonly TransactionManager manager;

		internal Transaction(TransactionManager manager) : base(IntPtr.Zero, true)
		{
			this.manager = manager;
		}

		public DBObject GetObject(ObjectId id, OpenMode mode)
		{
			return Open(id.Database.Find(id));
		}

		/// <summary>With openErased, an object erased in this session opens too.</summary>
		public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
		{
			return Open(openErased ? id.Database.FindErased(id) : id.Database.Find(id));
		}

		public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
		{
			return GetObject(id, mode, openErased);
		}


		public void Commit()
		{
			manager?.End(this);
		}

		protected override void Dispose(bool disposing)
		{
			manager?.End(this);
		}
	}
}
