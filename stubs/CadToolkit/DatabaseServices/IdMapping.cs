// Stands in for the toolkit's id mapping (Teigha.DatabaseServices.IdMapping): the pairs of a copy, source to copy.
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public partial class IdMapping : DisposableWrapper, IEnumerable<IdPair>
	{
		readonly List<IdPair> pairs = new List<IdPair>();

		public IdMapping() : base(IntPtr.Zero, true)
		{
		}

		internal void Add(IdPair pair)
		{
			pairs.Add(pair);
		}

		internal bool TryGetValue(ObjectId key, out ObjectId value)
		{
			IdPair pair = pairs.Find(p => p.Key == key);
			value = pair.Value;
			return !pair.Key.IsNull;
		}

		public IEnumerator<IdPair> GetEnumerator()
		{
			return pairs.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
