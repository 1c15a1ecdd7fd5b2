// Stands in for the drawing toolkit's material settings (Teigha.GraphicsInterface): how a map is projected, tiled, placed and coloured.
namespace Teigha.GraphicsInterface
{
	public enum Projection
	{
		InheritProjection,
		Planar
	}

	public enum Tiling
	{
		InheritTiling,
		Tile,
		Crop,
		Mirror
	}

	public enum AutoTransform
	{
		InheritAutoTransform,
		None
	}

	public enum Method
	{
		Inherit,
		Override
	}

	public enum Source
	{
		Scene,
		File,
		Procedural
	}

	public enum MapFilter
	{
		Default
	}
}
