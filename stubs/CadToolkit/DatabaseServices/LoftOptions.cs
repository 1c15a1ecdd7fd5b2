// Stands in for the drawing toolkit's loft settings (Teigha.DatabaseServices.LoftOptions).
namespace Teigha.DatabaseServices
{
	/// <summary>Loft settings, fixed once made; a builder makes changed ones.</summary>
	public class LoftOptions
	{
		public LoftOptions()
		{
		}

		public LoftOptions(LoftOptions options)
		{
			AlignDirection = options.AlignDirection;
			ArcLengthParam = options.ArcLengthParam;
			Closed = options.Closed;
			DraftStart = options.DraftStart;
			DraftStartMag = options.DraftStartMag;
			DraftEnd = options.DraftEnd;
			DraftEndMag = options.DraftEndMag;
			NoTwist = options.NoTwist;
			NormalOption = options.NormalOption;
			Ruled = options.Ruled;
			Simplify = options.Simplify;
			VirtualGuide = options.VirtualGuide;
		}

		public bool AlignDirection { get; internal set; }
		public bool ArcLengthParam { get; internal set; }
		public bool Closed { get; internal set; }
		public double DraftStart { get; internal set; }
		public double DraftStartMag { get; internal set; }
		public double DraftEnd { get; internal set; }
		public double DraftEndMag { get; internal set; }
		public bool NoTwist { get; internal set; }
		public LoftOptionsNormalOption NormalOption { get; internal set; }
		public bool Ruled { get; internal set; }
		public bool Simplify { get; internal set; }
		public bool VirtualGuide { get; internal set; }
	}
}
