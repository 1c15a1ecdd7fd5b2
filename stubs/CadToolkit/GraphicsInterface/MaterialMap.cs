// Stands in for the drawing toolkit's material map (Teigha.GraphicsInterface.MaterialMap).
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	/// <summary>A map: where its image comes from, the texture, how much it blends in, and its mapper.</summary>
	public partial class MaterialMap : DisposableWrapper
	{
		public MaterialMap(Source source, MaterialTexture texture, double blendFactor, Mapper mapper) : base(IntPtr.Zero, true)
		{
			Source = source;
			Texture = texture;
			BlendFactor = blendFactor;
			Mapper = mapper;
		}

		public MaterialMap(Source source, MaterialTexture texture, double blendFactor, Mapper mapper, MapFilter filter) : this(source, texture, blendFactor, mapper)
		{
			Filter = filter;
		}

		public Source Source { get; }
		public MapFilter Filter { get; }
		public MaterialTexture Texture { get; }
		public double BlendFactor { get; }
		public Mapper Mapper { get; }
	}
}
