// Stands in for the toolkit's id list (Teigha.DatabaseServices.ObjectIdCollection).
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	public partial class ObjectIdCollection : DisposableWrapper, IEnumerable<ObjectId>
	{
		readonly List<ObjectId> ids = new List<ObjectId>();

		/// <summary>
		/// This stub wraps no native object (IntPtr.Zero), unlike the toolkit's collection, which
		/// wraps a native id array.
		/// </summary>
		public ObjectIdCollection() : base(IntPtr.Zero, true)
		{
		}

		public int Count => ids.Count;

		public int Add(ObjectId value)
		{
			ids.Add(value);
			return ids.Count - 1;
		}

		public IEnumerator<ObjectId> GetEnumerator()
		{
			return ids.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
