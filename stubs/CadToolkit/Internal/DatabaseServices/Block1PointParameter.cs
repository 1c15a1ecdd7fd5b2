// Stands in for the toolkit's one-point parameter of a dynamic block (Teigha.Internal.DatabaseServices.Block1PointParameter).
namespace Teigha.Internal.DatabaseServices
{
	public class Block1PointParameter : BlockParameter
	{
	}
}
