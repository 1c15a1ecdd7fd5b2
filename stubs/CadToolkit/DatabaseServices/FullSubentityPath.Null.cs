// Stands in for the drawing toolkit's path to a subentity (Teigha.DatabaseServices.FullSubentityPath): the null path and equality.
using System.Linq;

namespace Teigha.DatabaseServices
{
	public partial struct FullSubentityPath
	{
		public static FullSubentityPath Null => new FullSubentityPath();

		public static bool operator ==(FullSubentityPath a, FullSubentityPath b)
		{
			return a.SubentId == b.SubentId && a.GetObjectIds().SequenceEqual(b.GetObjectIds());
		}

		public static bool operator !=(FullSubentityPath a, FullSubentityPath b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is FullSubentityPath other && this == other;
		}

		public override int GetHashCode()
		{
			return SubentId.GetHashCode();
		}
	}
}
