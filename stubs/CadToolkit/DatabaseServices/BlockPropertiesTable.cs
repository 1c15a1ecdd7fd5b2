// Stands in for the toolkit's block properties table of a dynamic block (Teigha.DatabaseServices.BlockPropertiesTable).
using System;
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in has no dynamic blocks: a table has no columns.</summary>
	public class BlockPropertiesTable : DBObject
	{
		public BlockPropertiesTable() : base(IntPtr.Zero, true)
		{
		}

		public IList<BlockPropertiesTableColumn> Columns { get; } = new List<BlockPropertiesTableColumn>();
	}
}
