// Stands in for the toolkit's database object (Teigha.DatabaseServices.DBObject): copies outside any drawing.
using System;

namespace Teigha.DatabaseServices
{
	public abstract partial class DBObject
	{
		/// <summary>A new object of the same kind, in no drawing, with the data this one's drawing file holds (see CopyFrom).</summary>
		public object Clone()
		{
			var copy = (DBObject)Activator.CreateInstance(GetType(), true);
			copy.CopyFrom(this);
			return copy;
		}
	}
}
