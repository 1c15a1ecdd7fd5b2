// Stands in for the toolkit's ways of intersecting entities (Teigha.DatabaseServices.Intersect): which of the two are extended.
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
