// Stands in for the toolkit's data links of a drawing (Teigha.DatabaseServices.DataLinkManager): kept by name in the drawing's data link dictionary.
using System;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public class DataLinkManager : DisposableWrapper
	{
		readonly Database database;

		internal DataLinkManager(Database database) : base(IntPtr.Zero, true)
		{
			this.database = database;
		}

		DBDictionary Links => (DBDictionary)database.DataLinkDictionaryId.Open(OpenMode.ForWrite);

		/// <summary>The link of that name; Null when there is none.</summary>
		public ObjectId GetDataLink(string name)
		{
			return Links.Contains(name) ? Links.GetAt(name) : ObjectId.Null;
		}

		public ObjectId AddDataLink(DataLink dataLink)
		{
			return Links.SetAt(dataLink.Name, dataLink);
		}

		public void RemoveDataLink(ObjectId dataLinkId)
		{
			var dataLink = (DataLink)dataLinkId.Open(OpenMode.ForWrite);
			Links.Remove(dataLink.Name);
			dataLink.Erase();
		}
	}
}
