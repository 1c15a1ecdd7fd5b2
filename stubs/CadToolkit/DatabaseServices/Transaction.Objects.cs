// Stands in for the toolkit's transaction (Teigha.DatabaseServices.Transaction): the objects it has opened or taken in.
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A transaction holds each object opened through it or added to it, once, unless a transaction
	/// outside it already holds the object. An open transaction with another open inside it opens nothing. An
	/// object a transaction holds belongs to it, not to its wrapper (AutoDelete is off).
	/// </summary>
	public partial class Transaction
	{
		readonly List<DBObject> resident = new List<DBObject>();

		/// <summary>Each object opened through the transaction or added to it, once.</summary>
		public DBObjectCollection GetAllObjects()
		{
			var all = new DBObjectCollection();
			foreach (DBObject obj in resident)
				all.Add(obj);
			return all;
		}

		public int NumberOfOpenedObjects => resident.Count;

		internal bool Holds(DBObject obj)
		{
			return resident.Contains(obj);
		}

		DBObject Keep(DBObject obj)
		{
			if (manager != null && manager.Nests(this))
				throw new InvalidOperationException("An outer transaction cannot open objects while an inner one is open.");
			if (obj != null && !resident.Contains(obj) && (manager == null || !manager.Holds(obj)))
				resident.Add(obj);
			if (obj != null)
				obj.AutoDelete = false;
			return obj;
		}

		void Release(DBObject obj)
		{
			resident.Remove(obj);
			obj.AutoDelete = true;
		}
	}
}
