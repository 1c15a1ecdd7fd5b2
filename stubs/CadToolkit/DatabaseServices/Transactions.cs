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

	/// <summary>
	/// Changes take effect at once. Ending without Commit takes out the objects added while it was open
	/// (in it or in the transactions it held); the stand-in keeps no undo, so changes to other objects stay.
	/// </summary>
	public partial class Transaction : DisposableWrapper
	{
		readonly TransactionManager manager;
		bool ended;

		/// <summary>The objects added while this was the innermost transaction, and those of the inner ones it took on at their commit.</summary>
		internal readonly List<DBObject> Added = new List<DBObject>();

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
			if (ended)
				return;
			ended = true;
			manager?.End(this);
			manager?.TopTransaction?.Added.AddRange(Added);
		}

		protected override void Dispose(bool disposing)
		{
			if (ended)
				return;
			ended = true;
			manager?.End(this);
			for (int i = Added.Count - 1; i >= 0; i--)
				if (!Added[i].IsErased)
					Added[i].Erase();
		}
	}
}
