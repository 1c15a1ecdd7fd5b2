// Stands in for the toolkit's graph edge (Teigha.Runtime.Edge): from one node to another.
namespace Teigha.Runtime
{
	public class Edge
	{
		internal Edge(GraphNode from, GraphNode to)
		{
			From = from;
			To = to;
		}

		public GraphNode From { get; }
		public GraphNode To { get; }
	}
}
