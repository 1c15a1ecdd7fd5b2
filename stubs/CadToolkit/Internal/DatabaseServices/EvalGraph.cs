// Stands in for the toolkit's evaluation graph of a dynamic block (Teigha.Internal.DatabaseServices.EvalGraph).
using System;
using Teigha.DatabaseServices;

namespace Teigha.Internal.DatabaseServices
{
	/// <summary>The stand-in has no dynamic blocks, so a graph has no nodes.</summary>
	public class EvalGraph : DBObject
	{
		public EvalGraph() : base(IntPtr.Zero, true)
		{
		}

		public int[] GetAllNodes()
		{
			return new int[0];
		}

		public DBObject GetNode(uint nodeId, OpenMode mode, Transaction transaction)
		{
			throw new Runtime.Exception("eInvalidInput: the graph has no node " + nodeId + ".");
		}
	}
}
