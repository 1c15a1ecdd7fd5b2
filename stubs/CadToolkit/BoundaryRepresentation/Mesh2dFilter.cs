// Stands in for the drawing toolkit's choice of boundaries to mesh (Teigha.BoundaryRepresentation.Mesh2dFilter).
using System;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.BoundaryRepresentation
{
	/// <summary>The boundaries to mesh, each with its settings.</summary>
	public class Mesh2dFilter : DisposableWrapper
	{
		internal readonly List<KeyValuePair<BrepEntity, Mesh2dControl>> Entries = new List<KeyValuePair<BrepEntity, Mesh2dControl>>();

		public Mesh2dFilter() : base(IntPtr.Zero, true)
		{
		}

		public void Insert(BrepEntity entity, Mesh2dControl control)
		{
			Entries.Add(new KeyValuePair<BrepEntity, Mesh2dControl>(entity, control));
		}
	}
}
