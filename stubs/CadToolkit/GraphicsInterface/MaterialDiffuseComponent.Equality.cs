// Stands in for the drawing toolkit's diffuse part of a material (Teigha.GraphicsInterface.MaterialDiffuseComponent): the default one, and equal by value.
namespace Teigha.GraphicsInterface
{
	public partial class MaterialDiffuseComponent
	{
		/// <summary>No colour and no map.</summary>
		public MaterialDiffuseComponent() : this(null, null)
		{
		}

		public override bool Equals(object obj)
		{
			return obj is MaterialDiffuseComponent other && Equals(other.Color, Color) && other.Map == Map;
		}

		public override int GetHashCode()
		{
			return (Color?.GetHashCode() ?? 0) ^ (Map?.GetHashCode() ?? 0);
		}

		public static bool operator ==(MaterialDiffuseComponent a, MaterialDiffuseComponent b)
		{
			return ReferenceEquals(a, b) || a is object && a.Equals(b);
		}

		public static bool operator !=(MaterialDiffuseComponent a, MaterialDiffuseComponent b)
		{
			return !(a == b);
		}
	}
}
