// Stands in for the toolkit's light (Teigha.DatabaseServices.Light): a lamp in the drawing, with its colour, shadows and attenuation.
using System;
using System.Collections.Generic;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A light at Position. Its shadow settings and attenuation are kept as copies: Shadow and
	/// Attenuation take the values of the objects given, and the light's own shadow and limit
	/// properties change them. Nothing is rendered.
	/// </summary>
	public class Light : Entity
	{
		ShadowParameters shadow = new ShadowParameters();
		LightAttenuation attenuation = new LightAttenuation();
		double hotspot = Math.PI / 4, falloff = Math.PI / 3;

		public Light() : base(IntPtr.Zero, true)
		{
		}

		public string Name { get; set; } = "";
		public DrawableType LightType { get; set; }
		public bool IsOn { get; set; } = true;
		public bool IsPlottable { get; set; } = true;
		public Point3d Position { get; set; }
		public Point3d TargetLocation { get; set; }
		public bool HasTarget { get; set; }
		public Vector3d Direction { get; set; } = -Vector3d.ZAxis;
		public double Intensity { get; set; } = 1;
		public Color LightColor { get; set; } = Color.FromRgb(255, 255, 255);
		public double LampColorTemp { get; set; } = 3500;
		public LampColorType LampColorType { get; set; }
		public LampColorPreset LampColorPreset { get; set; }
		public double IlluminanceDistance { get; set; } = 1;
		public PhysicalIntensityMethod PhysicalIntensityMethod { get; set; }
		public double PhysicalIntensity { get; set; } = 1500;
		public Vector3d WebRotation { get; set; }
		public GlyphDisplayType GlyphDisplayType { get; set; }

		public double HotspotAngle => hotspot;
		public double FalloffAngle => falloff;

		/// <summary>The falloff cone holds the hotspot cone.</summary>
		public void SetHotspotAndFalloff(double hotspot, double falloff)
		{
			this.hotspot = hotspot;
			this.falloff = Math.Max(hotspot, falloff);
		}

		public ShadowParameters Shadow
		{
			get => shadow.Clone();
			set => shadow = value.Clone();
		}

		public ShadowType ShadowType
		{
			get => shadow.ShadowType;
			set => shadow.ShadowType = value;
		}

		public int MapSize
		{
			get => shadow.ShadowMapSize;
			set => shadow.ShadowMapSize = value;
		}

		public int Softness
		{
			get => shadow.ShadowMapSoftness;
			set => shadow.ShadowMapSoftness = value;
		}

		public LightAttenuation Attenuation
		{
			get => attenuation.Clone();
			set => attenuation = value.Clone();
		}

		public AttenuationType AttenuationType
		{
			get => attenuation.AttenuationType;
			set => attenuation.AttenuationType = value;
		}

		public bool UseLimits
		{
			get => attenuation.UseLimits;
			set => attenuation.UseLimits = value;
		}

		public double StartLimitOffset
		{
			get => attenuation.StartLimit;
			set => attenuation.SetLimits(value, attenuation.EndLimit);
		}

		public double EndLimitOffset
		{
			get => attenuation.EndLimit;
			set => attenuation.SetLimits(attenuation.StartLimit, value);
		}

		/// <summary>The colour of a black body at the lamp's temperature (that of a halogen lamp, 3000 K, for that preset).</summary>
		public Color LampColorRGB
		{
			get
			{
				double t = (LampColorType == LampColorType.Kelvin ? LampColorTemp : 3000) / 100;
				double red = t <= 66 ? 255 : 329.698727446 * Math.Pow(t - 60, -0.1332047592);
				double green = t <= 66 ? 99.4708025861 * Math.Log(t) - 161.1195681661 : 288.1221695283 * Math.Pow(t - 60, -0.0755148492);
				double blue = t >= 66 ? 255 : t <= 19 ? 0 : 138.5177312231 * Math.Log(t - 10) - 305.0447927307;
				return Color.FromRgb(Byte(red), Byte(green), Byte(blue));
			}
		}

		/// <summary>The light's colour by its intensity.</summary>
		public Color ResultingColor()
		{
			return Color.FromRgb(Byte(LightColor.Red * Intensity), Byte(LightColor.Green * Intensity), Byte(LightColor.Blue * Intensity));
		}

		static byte Byte(double value)
		{
			return (byte)Math.Max(0, Math.Min(255, Math.Round(value)));
		}

		internal override IEnumerable<Point3d> DefiningPoints => new[] { Position };
	}
}
