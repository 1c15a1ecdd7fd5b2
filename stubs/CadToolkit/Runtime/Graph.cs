// Stands in for the toolkit's directed graph (Teigha.Runtime.Graph): nodes, edges between them and cycles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.Runtime
{
	/// <summary>Its first node is its root.</summary>
	public class Graph : DisposableWrapper
	{
		const byte InCycle = 1;
		readonly List<GraphNode> nodes = new List<GraphNode>();

		public Graph(GraphNode root) : base(IntPtr.Zero, true)
		{
			AddNode(root);
		}

		Graph() : base(IntPtr.Zero, true)
		{
		}

		/// <summary>The managed graph of a native one: the stand-in keeps no native graphs, so it is a new empty graph.</summary>
		public static Graph Create(IntPtr unmanagedPointer, bool autoDelete)
		{
			return new Graph();
		}

		public int NumNodes => nodes.Count;
		public bool IsEmpty => nodes.Count == 0;
		public GraphNode RootNode => nodes.Count == 0 ? null : nodes[0];

		public GraphNode Node(int index)
		{
			return nodes[index];
		}

		public void AddNode(GraphNode node)
		{
			node.Owner = this;
			nodes.Add(node);
		}

		public void AddEdge(GraphNode from, GraphNode to)
		{
			from.outgoing.Add(to);
			to.incoming.Add(from);
		}

		/// <summary>The edges out of the root.</summary>
		public Edge[] GetOutgoing()
		{
			return RootNode == null ? new Edge[0] : RootNode.outgoing.Select(to => new Edge(RootNode, to)).ToArray();
		}

		public void DelNode(GraphNode node)
		{
			foreach (GraphNode other in nodes)
			{
				other.outgoing.Remove(node);
				other.incoming.Remove(node);
			}
			nodes.Remove(node);
			node.Owner = null;
		}

		public void BreakCycleEdge(GraphNode from, GraphNode to)
		{
			from.outgoing.Remove(to);
			to.incoming.Remove(from);
		}

		/// <summary>Marks the nodes that lie on a cycle reached from the start node; answers whether there is one.</summary>
		public bool FindCycles(GraphNode start)
		{
			bool found = false;
			foreach (GraphNode node in Reachable(start))
				if (Reachable(node).Skip(1).Contains(node) || node.outgoing.Contains(node))
				{
					node.Flags |= InCycle;
					found = true;
				}
			return found;
		}

		/// <summary>The node and every node reached from it, the node first (again at the end when a cycle comes back to it).</summary>
		static List<GraphNode> Reachable(GraphNode start)
		{
			var seen = new List<GraphNode> { start };
			var stack = new Stack<GraphNode>(start.outgoing);
			while (stack.Count > 0)
			{
				GraphNode node = stack.Pop();
				if (node == start)
				{
					seen.Add(node);
					continue;
				}
				if (seen.Contains(node))
					continue;
				seen.Add(node);
				foreach (GraphNode next in node.outgoing)
					stack.Push(next);
			}
			return seen;
		}

		/// <summary>Takes the marks off every node.</summary>
		public void ClearAll(byte flags)
		{
			foreach (GraphNode node in nodes)
				node.Flags &= (byte)~flags;
		}

		/// <summary>Removes every node and edge.</summary>
		public void Reset()
		{
			foreach (GraphNode node in nodes)
			{
				node.outgoing.Clear();
				node.incoming.Clear();
				node.Owner = null;
			}
			nodes.Clear();
		}
	}
}
