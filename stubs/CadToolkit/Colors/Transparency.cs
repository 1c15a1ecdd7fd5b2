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
	}
}
