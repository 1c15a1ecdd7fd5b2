// Stands in for the drawing toolkit's material modes (Teigha.GraphicsInterface): how a material is lit and rendered.
using System;

namespace Teigha.GraphicsInterface
{
	public enum IlluminationModel
	{
		BlinnShader,
		MetalShader
	}

	public enum Mode
	{
		Realistic,
		Advanced
	}

	public enum FinalGatherMode
	{
		FinalGatherInherit,
		FinalGatherEnable,
		FinalGatherDisable
	}

	public enum LuminanceMode
	{
		SelfIllumination,
		Luminance
	}

	public enum GlobalIlluminationMode
	{
		GlobalIlluminationNone,
		GlobalIlluminationCast,
		GlobalIlluminationReceive,
		GlobalIlluminationCastAndReceive
	}

	[Flags]
	public enum ChannelFlags
	{
		None = 0,
		UseDiffuse = 1,
		UseSpecular = 2,
		UseReflection = 4,
		UseOpacity = 8,
		UseBump = 16,
		UseRefraction = 32,
		UseNormalMap = 64
	}

	public enum NormalMapMethod
	{
		TangentSpace
	}
}
