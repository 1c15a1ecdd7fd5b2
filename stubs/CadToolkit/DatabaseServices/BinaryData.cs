// Stands in for the toolkit's binary data (Teigha.DatabaseServices.BinaryData), such as a block's preview icon.
namespace Teigha.DatabaseServices
{
	/// <summary>The stand-in makes no preview icons, so no block has one.</summary>
	public class BinaryData
	{
	}
}
