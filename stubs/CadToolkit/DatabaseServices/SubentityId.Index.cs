// Stands in for the drawing toolkit's subentity id (Teigha.DatabaseServices.SubentityId): made with a plain number as its index.
using System;

namespace Teigha.DatabaseServices
{
	public partial struct SubentityId
	{
		public SubentityId(SubentityType type, long index) : this(type, new IntPtr(index))
		{
		}
	}
}
