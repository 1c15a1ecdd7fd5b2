// Stands in for the drawing toolkit's material colour (Teigha.GraphicsInterface.MaterialColor): equal by value.
namespace Teigha.GraphicsInterface
{
	public partial class MaterialColor
	{
		/// <summary>Inherited, at full strength, black.</summary>
		internal static MaterialColor Default => new MaterialColor(Method.Inherit, 1, new Colors.EntityColor(0, 0, 0));

		public override bool Equals(object obj)
		{
			return obj is MaterialColor other && other.Method == Method && other.Factor == Factor && other.Color.Equals(Color);
		}

		public override int GetHashCode()
		{
			return Method.GetHashCode() ^ Factor.GetHashCode() ^ Color.GetHashCode();
		}
	}
}
