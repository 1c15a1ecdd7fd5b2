// Stands in for the toolkit's node of an external reference graph (Teigha.DatabaseServices.XrefGraphNode): a drawing and its block.
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public class XrefGraphNode : GraphNode
	{
		internal XrefGraphNode(string name, ObjectId blockTableRecordId, Database database, bool isNested, XrefStatus xrefStatus)
		{
			Name = name;
			BlockTableRecordId = blockTableRecordId;
			Database = database;
			IsNested = isNested;
			XrefStatus = xrefStatus;
		}

		public string Name { get; }
		public ObjectId BlockTableRecordId { get; }
		public Database Database { get; }

		/// <summary>Whether the reference is held by another reference's drawing rather than by the host.</summary>
		public bool IsNested { get; }
		public XrefStatus XrefStatus { get; }
	}
}
