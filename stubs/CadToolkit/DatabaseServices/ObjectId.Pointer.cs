// Stands in for the drawing toolkit's object id (Teigha.DatabaseServices.ObjectId): an id made from a native pointer.
using System;

namespace Teigha.DatabaseServices
{
	public partial struct ObjectId
	{
		/// <summary>The stand-in's objects have no native pointers, so an id made from one names no object: it is Null.</summary>
		public ObjectId(IntPtr id) : this()
		{
		}
	}
}
