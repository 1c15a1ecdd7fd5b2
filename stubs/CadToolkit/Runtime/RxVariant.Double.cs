// Stands in for the drawing toolkit's variant value (Teigha.Runtime.RxVariant): a number.
namespace Teigha.Runtime
{
	public partial class RxVariant
	{
		public RxVariant(double value) : this((object)value)
		{
		}

		public double Double
		{
			get => (double)Value;
			set => Value = value;
		}
	}
}
