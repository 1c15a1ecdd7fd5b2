// Stands in for the CAD application's advanced block reference (IntelliCAD.DatabaseServices): a block
// reference read for its advanced-block parameters. The stand-in has no advanced blocks.
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace IntelliCAD.DatabaseServices
{
	public class AdvancedBlockReference
	{
		public AdvancedBlockReference(ObjectId blockReferenceId)
		{
		}

		public bool isAdvancedBlock()
		{
			return false;
		}

		public IEnumerable<AdvancedBlockReferenceProperty> AdvancedBlockReferencePropertyCollection => new AdvancedBlockReferenceProperty[0];
	}
}
