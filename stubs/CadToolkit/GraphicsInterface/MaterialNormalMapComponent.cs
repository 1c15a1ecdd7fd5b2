// Stands in for the drawing toolkit's material part (Teigha.GraphicsInterface.MaterialNormalMapComponent): a normal map, how it is read and its strength.
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class MaterialNormalMapComponent : DisposableWrapper
	{
		public MaterialNormalMapComponent(MaterialMap map, NormalMapMethod method, double strength) : base(IntPtr.Zero, true)
		{
			Map = map;
			Method = method;
			Strength = strength;
		}

		public MaterialMap Map { get; }
		public NormalMapMethod Method { get; }
		public double Strength { get; }

		public override bool Equals(object obj)
		{
			return obj is MaterialNormalMapComponent other && other.Map == Map && other.Method == Method && other.Strength == Strength;
		}

		public override int GetHashCode()
		{
			return (Map?.GetHashCode() ?? 0) ^ Method.GetHashCode() ^ Strength.GetHashCode();
		}
	}
}
