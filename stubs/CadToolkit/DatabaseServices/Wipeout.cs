// Stands in for the toolkit's wipeout (Teigha.DatabaseServices.Wipeout).
namespace Teigha.DatabaseServices
{
	/// <summary>An image that masks what is behind it, with or without a frame.</summary>
	public partial class Wipeout : RasterImage
	{
		public bool HasFrame { get; set; } = true;
	}
}
