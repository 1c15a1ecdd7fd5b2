// Stands in for the drawing toolkit's dimension style (Teigha.DatabaseServices.DimStyleTableRecord): more of its values.
namespace Teigha.DatabaseServices
{
	public partial class DimStyleTableRecord
	{
		/// <summary>Decimal places of angular dimensions.</summary>
		public int Dimadec { get; set; }
	}
}
