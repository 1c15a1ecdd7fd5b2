// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): its external references and their graph.
using System.IO;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Adds a block of the name that stands for the drawing file, and resolves it.</summary>
		public ObjectId AttachXref(string fileName, string blockName)
		{
			var block = new BlockTableRecord { Name = blockName, PathName = fileName };
			ObjectId id = ((BlockTable)Find(BlockTableId)).Add(block);
			block.Resolve();
			return id;
		}

		public void UnloadXrefs(ObjectIdCollection xrefBlockIds)
		{
			foreach (ObjectId id in xrefBlockIds)
			{
				var block = (BlockTableRecord)Find(id);
				block.XrefDatabase = null;
				block.IsUnloaded = true;
			}
		}

		public void ReloadXrefs(ObjectIdCollection xrefBlockIds)
		{
			foreach (ObjectId id in xrefBlockIds)
				((BlockTableRecord)Find(id)).Resolve();
		}

		/// <summary>Resolves the external references that are not yet (all of them, unless only new ones are asked for), except unloaded ones.</summary>
		public void ResolveXrefs(bool useThreadEngine, bool doNewOnly)
		{
			foreach (BlockTableRecord block in XrefBlocks.Where(b => !b.IsUnloaded && (!doNewOnly || b.XrefDatabase == null)))
				block.Resolve();
		}

		internal BlockTableRecord[] XrefBlocks => ((BlockTable)Find(BlockTableId)).Select(id => (BlockTableRecord)Find(id)).Where(b => b.IsFromExternalReference).ToArray();

		/// <summary>The graph of this drawing (node 0) and the external references it holds, each under the drawing that holds it.</summary>
		public XrefGraph GetHostDwgXrefGraph(bool includeGhosts)
		{
			var graph = new XrefGraph(new XrefGraphNode(Path.GetFileNameWithoutExtension(Filename), ObjectId.Null, this, false, XrefStatus.NotAnXref));
			AddXrefNodes(graph, graph.HostDrawing);
			return graph;
		}

		void AddXrefNodes(XrefGraph graph, XrefGraphNode parent)
		{
			foreach (BlockTableRecord block in XrefBlocks)
			{
				var node = new XrefGraphNode(block.Name, block.ObjectId, block.XrefDatabase, parent != graph.HostDrawing, block.XrefStatus);
				graph.AddNode(node);
				graph.AddEdge(parent, node);
				block.XrefDatabase?.AddXrefNodes(graph, node);
			}
		}
	}
}
