// Stands in for the drawing toolkit's material settings (Teigha.GraphicsInterface): how a map is projected, tiled, placed and coloured.
namespace Teigha.GraphicsInterface
{
	public enum Projection
	{
		InheritProjection,
		Planar,
		Box,
		Cylinder,
		Sphere
	}

	public enum Tiling
	{
		InheritTiling,
		Tile,
		Crop,
		Clamp,
		Mirror
	}

	public enum AutoTransform
	{
		InheritAutoTransform,
		None,
		Object,
		Model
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
