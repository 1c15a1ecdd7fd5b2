// Stands in for the drawing toolkit's material part (Teigha.GraphicsInterface.MaterialRefractionComponent): refraction (its index) with its map.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class MaterialRefractionComponent : DisposableWrapper
	{
		public MaterialRefractionComponent(double index, MaterialMap map) : base(IntPtr.Zero, true)
		{
			Index = index;
			Map = map;
		}

		public double Index { get; }
		public MaterialMap Map { get; }

		public override bool Equals(object obj)
		{
			return obj is MaterialRefractionComponent other && other.Index == Index && other.Map == Map;
		}

		public override int GetHashCode()
		{
			return Index.GetHashCode() ^ (Map?.GetHashCode() ?? 0);
		}
	}
}
