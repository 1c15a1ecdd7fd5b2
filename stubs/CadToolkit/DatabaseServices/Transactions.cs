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
	/// Changes take effect at once. Ending without Commit puts back each object opened while it was open
	/// (in it or in the transactions it held) as it was when first opened, erased or not, and takes out the
	/// objects added.
	/// </summary>
	public partial class Transaction : DisposableWrapper
	{
		readonly TransactionManager manager;
		bool ended;

		/// <summary>The objects added while this was the innermost transaction, and those of the inner ones it took on at their commit.</summary>
		internal readonly List<DBObject> Added = new List<DBObject>();

		/// <summary>The objects opened while this was the innermost transaction, and those of the inner ones it took on at their commit: each with its values as its drawing file holds them and whether it was erased, when first opened.</summary>
		internal readonly Dictionary<DBObject, (string Values, bool Erased)> Opened = new Dictionary<DBObject, (string, bool)>();

		internal Transaction(TransactionManager manager) : base(IntPtr.Zero, true)
		{
			this.manager = manager;
		}

		public DBObject GetObject(ObjectId id, OpenMode mode)
		{
			return Open(Remember(id.Database.Find(id)));
		}

		/// <summary>With openErased, an object erased in this session opens too.</summary>
		public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
		{
			return Open(Remember(openErased ? id.Database.FindErased(id) : id.Database.Find(id)));
		}

		DBObject Remember(DBObject obj)
		{
			if (obj != null && !Opened.ContainsKey(obj))
				Opened[obj] = (DwgFile.Fields("", obj), obj.IsErased);
			return obj;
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
			Transaction outer = manager?.TopTransaction;
			if (outer == null)
				return;
			outer.Added.AddRange(Added);
			foreach (var opened in Opened)
				if (!outer.Opened.ContainsKey(opened.Key))
					outer.Opened.Add(opened.Key, opened.Value);
		}

		protected override void Dispose(bool disposing)
		{
			if (ended)
				return;
			ended = true;
			manager?.End(this);
			foreach (var opened in Opened)
			{
				if (DwgFile.Fields("", opened.Key) != opened.Value.Values)
					DwgFile.SetFields(opened.Key, opened.Value.Values.Split('\t'), 1, opened.Key.Database);
				if (opened.Key.IsErased && !opened.Value.Erased)
					opened.Key.Erase(false);
			}
			for (int i = Added.Count - 1; i >= 0; i--)
				if (!Added[i].IsErased)
					Added[i].Erase();
		}
	}
}
