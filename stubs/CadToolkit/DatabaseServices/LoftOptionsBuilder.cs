// Stands in for the drawing toolkit's maker of loft settings (Teigha.DatabaseServices.LoftOptionsBuilder).
namespace Teigha.DatabaseServices
{
	public class LoftOptionsBuilder
	{
		readonly LoftOptions options = new LoftOptions();

		public bool AlignDirection { get => options.AlignDirection; set => options.AlignDirection = value; }
		public bool ArcLengthParam { get => options.ArcLengthParam; set => options.ArcLengthParam = value; }
		public bool Closed { get => options.Closed; set => options.Closed = value; }
		public double DraftStart { get => options.DraftStart; set => options.DraftStart = value; }
		public double DraftStartMag { get => options.DraftStartMag; set => options.DraftStartMag = value; }
		public double DraftEnd { get => options.DraftEnd; set => options.DraftEnd = value; }
		public double DraftEndMag { get => options.DraftEndMag; set => options.DraftEndMag = value; }
		public bool NoTwist { get => options.NoTwist; set => options.NoTwist = value; }
		public LoftOptionsNormalOption NormalOption { get => options.NormalOption; set => options.NormalOption = value; }
		public bool Ruled { get => options.Ruled; set => options.Ruled = value; }
		public bool Simplify { get => options.Simplify; set => options.Simplify = value; }
		public bool VirtualGuide { get => options.VirtualGuide; set => options.VirtualGuide = value; }

		public LoftOptions ToLoftOptions()
		{
			return new LoftOptions(options);
		}
	}
}
