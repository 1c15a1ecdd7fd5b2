// Stands in for the toolkit's graph node (Teigha.Runtime.GraphNode): a node with its edges in and out.
using System;
using System.Collections.Generic;

namespace Teigha.Runtime
{
	public class GraphNode : DisposableWrapper
	{
		internal readonly List<GraphNode> outgoing = new List<GraphNode>();
		internal readonly List<GraphNode> incoming = new List<GraphNode>();

		public GraphNode() : base(IntPtr.Zero, true)
		{
		}

		public Graph Owner { get; internal set; }
		public int NumOut => outgoing.Count;
		public int NumIn => incoming.Count;

		/// <summary>Marks set on the node (ClearAll takes them off); bit 1 marks a node in a cycle.</summary>
		public byte Flags { get; internal set; }

		public GraphNode Out(int index)
		{
			return outgoing[index];
		}

		public GraphNode In(int index)
		{
			return incoming[index];
		}
	}
}
