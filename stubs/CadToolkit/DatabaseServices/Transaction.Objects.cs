// Stands in for the toolkit's transaction (Teigha.DatabaseServices.Transaction): the objects it has opened or taken in.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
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

		DBObject Keep(DBObject obj)
		{
			if (obj != null && !resident.Contains(obj))
				resident.Add(obj);
			return obj;
		}
	}
}
