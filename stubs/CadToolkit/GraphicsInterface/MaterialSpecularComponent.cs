// Stands in for the drawing toolkit's material part (Teigha.GraphicsInterface.MaterialSpecularComponent): the highlight's colour, map and gloss.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class MaterialSpecularComponent : DisposableWrapper
	{
		/// <summary>
		/// Here the values are only held; no native object is made.
		/// </summary>
		public MaterialSpecularComponent(MaterialColor color, MaterialMap map, double gloss) : base(IntPtr.Zero, true)
		{
			Color = color;
			Map = map;
			Gloss = gloss;
		}

		public MaterialColor Color { get; }
		public MaterialMap Map { get; }
		public double Gloss { get; }

		public override bool Equals(object obj)
		{
			return obj is MaterialSpecularComponent other && Equals(other.Color, Color) && other.Map == Map && other.Gloss == Gloss;
		}

		public override int GetHashCode()
		{
			return (Color?.GetHashCode() ?? 0) ^ (Map?.GetHashCode() ?? 0) ^ Gloss.GetHashCode();
		}
	}
}
