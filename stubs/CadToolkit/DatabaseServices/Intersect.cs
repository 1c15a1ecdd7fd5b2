// Stands in for the toolkit's intersection kinds (Teigha.DatabaseServices.Intersect).
namespace Teigha.DatabaseServices
{
	public enum Intersect
	{
		OnBothOperands,
		ExtendThis,
		ExtendArgument,
		ExtendBoth
	}
}
