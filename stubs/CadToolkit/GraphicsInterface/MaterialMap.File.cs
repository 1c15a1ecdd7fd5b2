// Stands in for the drawing toolkit's material map (Teigha.GraphicsInterface.MaterialMap): a map whose image is a file.
namespace Teigha.GraphicsInterface
{
	public partial class MaterialMap
	{
		public MaterialMap(Source source, string fileName, MaterialTexture texture, double blendFactor, Mapper mapper) : this(source, texture, blendFactor, mapper)
		{
			SourceFileName = fileName;
		}

		/// <summary>The image file of a map whose source is a file.</summary>
		public string SourceFileName { get; } = "";

		/// <summary>A map that takes its image from the scene, blended in fully, with a default mapper.</summary>
		internal static MaterialMap Default => new MaterialMap(Source.Scene, (MaterialTexture)null, 1, new Mapper());
	}
}
