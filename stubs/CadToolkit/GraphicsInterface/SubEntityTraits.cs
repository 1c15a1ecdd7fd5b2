// Stands in for the toolkit's drawing traits (Teigha.GraphicsInterface.SubEntityTraits): they keep what is set.
using Teigha.Colors;

namespace Teigha.GraphicsInterface
{
	public enum FillType
	{
		FillAlways
	}

	public class SubEntityTraits
	{
		internal SubEntityTraits()
		{
		}

		public short Color { get; set; }
		public Transparency Transparency { get; set; }
		public FillType FillType { get; set; }
	}
}
