// Stands in for the toolkit's external reference graph (Teigha.DatabaseServices.XrefGraph): the host drawing (node 0) and its references.
using System;
using System.Linq;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public class XrefGraph : Graph
	{
		internal XrefGraph(XrefGraphNode host) : base(host)
		{
		}

		public XrefGraphNode HostDrawing => (XrefGraphNode)RootNode;

		public XrefGraphNode GetXrefNode(int index)
		{
			return (XrefGraphNode)Node(index);
		}

		public XrefGraphNode GetXrefNode(string name)
		{
			return Nodes.FirstOrDefault(n => String.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public XrefGraphNode GetXrefNode(Database database)
		{
			return Nodes.FirstOrDefault(n => n.Database == database);
		}

		public XrefGraphNode GetXrefNode(ObjectId blockTableRecordId)
		{
			return Nodes.FirstOrDefault(n => n.BlockTableRecordId == blockTableRecordId);
		}

		System.Collections.Generic.IEnumerable<XrefGraphNode> Nodes => Enumerable.Range(0, NumNodes).Select(GetXrefNode);
	}
}
