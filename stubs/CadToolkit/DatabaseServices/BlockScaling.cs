// Stands in for the toolkit's block scaling choices (Teigha.DatabaseServices.BlockScaling).
namespace Teigha.DatabaseServices
{
	public enum BlockScaling
	{
		Any,
		Uniform
	}
}
