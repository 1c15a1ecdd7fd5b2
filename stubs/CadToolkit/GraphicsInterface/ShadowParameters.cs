// Stands in for the toolkit's shadow settings (Teigha.GraphicsInterface.ShadowParameters).
using System;
using Teigha.Runtime;

namespace Teigha.GraphicsInterface
{
	public class ShadowParameters : DisposableWrapper
	{
		/// <summary>
		/// Here no native object is made; the defaults below are set here.
		/// </summary>
		public ShadowParameters() : base(IntPtr.Zero, true)
		{
		}

		public bool ShadowsOn { get; set; } = true;
		public ShadowType ShadowType { get; set; }
		public int ShadowMapSize { get; set; } = 256;
		public int ShadowMapSoftness { get; set; } = 1;
		public int ShadowSamples { get; set; } = 16;
		public bool ShapeVisibility { get; set; }
		public ExtendedLightShape ExtendedLightShape { get; set; }
		public double ExtendedLightLength { get; set; }
		public double ExtendedLightWidth { get; set; }
		public double ExtendedLightRadius { get; set; }

		internal ShadowParameters Clone()
		{
			return (ShadowParameters)MemberwiseClone();
		}
	}
}
