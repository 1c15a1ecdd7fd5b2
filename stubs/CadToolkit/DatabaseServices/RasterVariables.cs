// Stands in for the toolkit's image settings of a drawing (Teigha.DatabaseServices.RasterVariables).
using System;

namespace Teigha.DatabaseServices
{
	public class RasterVariables : DBObject
	{
		public RasterVariables() : base(IntPtr.Zero, true)
		{
		}

		public FrameSetting ImageFrame { get; set; } = FrameSetting.ImageFrameOn;
		public ImageQuality ImageQuality { get; set; } = ImageQuality.High;
		public Unit UserScale { get; set; }
	}
}
