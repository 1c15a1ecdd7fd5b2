// Stands in for the toolkit's transparency (Teigha.Colors.Transparency): comparison.
namespace Teigha.Colors
{
	public partial struct Transparency
	{
		public static bool operator ==(Transparency a, Transparency b)
		{
			return a.Alpha == b.Alpha;
		}

		public static bool operator !=(Transparency a, Transparency b)
		{
			return a.Alpha != b.Alpha;
		}

		public override bool Equals(object obj)
		{
			return obj is Transparency other && this == other;
		}

		public override int GetHashCode()
		{
			return Alpha;
		}
	}
}
