// Stands in for the drawing toolkit's material part (Teigha.GraphicsInterface.MaterialOpacityComponent): opacity (a percentage) with its map.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class MaterialOpacityComponent : DisposableWrapper
	{
		public MaterialOpacityComponent(double percentage, MaterialMap map) : base(IntPtr.Zero, true)
		{
			Percentage = percentage;
			Map = map;
		}

		public double Percentage { get; }
		public MaterialMap Map { get; }

		public override bool Equals(object obj)
		{
			return obj is MaterialOpacityComponent other && other.Percentage == Percentage && other.Map == Map;
		}

		public override int GetHashCode()
		{
			return Percentage.GetHashCode() ^ (Map?.GetHashCode() ?? 0);
		}
	}
}
