// Stands in for the toolkit's transparency (Teigha.Colors.Transparency): an alpha value.
namespace Teigha.Colors
{
	public partial struct Transparency
	{
		public Transparency(byte alpha)
		{
			Alpha = alpha;
		}

		public byte Alpha { get; }

		/// <summary>
		/// Only Alpha is compared here, so the method is ignored; the toolkit also compares the
		/// method.
		/// </summary>
		public static bool operator ==(Transparency a, Transparency b)
		{
			return a.Alpha == b.Alpha;
		}

		public static bool operator !=(Transparency a, Transparency b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Transparency other && this == other;
		}

		public override int GetHashCode()
		{
			return Alpha;
		}

		public Transparency(TransparencyMethod method) : this()
		{
			TransparencyMethod = method;
		}

		public TransparencyMethod TransparencyMethod { get; }
	}
}
