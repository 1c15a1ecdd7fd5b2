// Stands in for the drawing toolkit's subentity id (Teigha.DatabaseServices.SubentityId): a kind and an index.
using System;

namespace Teigha.DatabaseServices
{
	public partial struct SubentityId
	{
		public SubentityId(SubentityType type, IntPtr index)
		{
			Type = type;
			IndexPtr = index;
		}

		public SubentityType Type { get; }
		public IntPtr IndexPtr { get; }

		public static bool operator ==(SubentityId a, SubentityId b)
		{
			return a.Type == b.Type && a.IndexPtr == b.IndexPtr;
		}

		public static bool operator !=(SubentityId a, SubentityId b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is SubentityId id && this == id;
		}

		public override int GetHashCode()
		{
			return Type.GetHashCode() ^ IndexPtr.GetHashCode();
		}

		public override string ToString()
		{
			return Type + " " + IndexPtr;
		}
	}
}
