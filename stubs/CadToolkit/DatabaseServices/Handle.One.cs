// Stands in for the drawing toolkit's handle (Teigha.DatabaseServices.Handle): whether it is handle 1.
namespace Teigha.DatabaseServices
{
	public partial struct Handle
	{
		public bool IsOne => Value == 1;
	}
}
