// Stands in for the drawing toolkit's material (Teigha.DatabaseServices.Material): how it is lit and its other parts, kept as set.
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
	public partial class Material
	{
		public bool TwoSided { get; set; } = true;
		public bool Anonymous { get; set; }
		public double ColorBleedScale { get; set; } = 1;
		public double IndirectBumpScale { get; set; } = 1;
		public double Luminance { get; set; }
		public double ReflectanceScale { get; set; } = 1;
		public double TransmittanceScale { get; set; } = 1;
		public double Reflectivity { get; set; }
		public double SelfIllumination { get; set; }
		public double Translucence { get; set; }
		public IlluminationModel IlluminationModel { get; set; }
		public Mode Mode { get; set; }
		public FinalGatherMode FinalGather { get; set; }
		public LuminanceMode LuminanceMode { get; set; }
		public GlobalIlluminationMode GlobalIllumination { get; set; }
		public ChannelFlags ChannelFlags { get; set; }
		public MaterialColor Ambient { get; set; } = MaterialColor.Default;
		public MaterialMap Bump { get; set; } = MaterialMap.Default;
		public MaterialMap Reflection { get; set; } = MaterialMap.Default;
		public MaterialOpacityComponent Opacity { get; set; } = new MaterialOpacityComponent(1, MaterialMap.Default);
		public MaterialRefractionComponent Refraction { get; set; } = new MaterialRefractionComponent(1, MaterialMap.Default);
		public MaterialSpecularComponent Specular { get; set; } = new MaterialSpecularComponent(MaterialColor.Default, MaterialMap.Default, 0.5);
		public MaterialNormalMapComponent NormalMap { get; set; } = new MaterialNormalMapComponent(MaterialMap.Default, NormalMapMethod.TangentSpace, 1);
	}
}
