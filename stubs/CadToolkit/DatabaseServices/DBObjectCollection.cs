// Stands in for the drawing toolkit's list of objects (Teigha.DatabaseServices.DBObjectCollection).
using System;
using System.Collections.ObjectModel;

namespace Teigha.DatabaseServices
{
	public class DBObjectCollection : Collection<DBObject>, IDisposable
	{
		public void Dispose()
		{
		}
	}
}
