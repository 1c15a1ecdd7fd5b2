// Stands in for the toolkit's data link (Teigha.DatabaseServices.DataLink): a link of tables to an outside data source.
using System;

namespace Teigha.DatabaseServices
{
	public class DataLink : DBObject
	{
		public DataLink() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";
		public string Description { get; set; } = "";
		public string DataAdapterId { get; set; } = "";
		public string ConnectionString { get; set; } = "";
		public DataLinkOption DataLinkOption { get; set; }
		public int UpdateOption { get; set; }
	}
}
