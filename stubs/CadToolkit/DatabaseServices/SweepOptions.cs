// Stands in for the drawing toolkit's sweep settings (Teigha.DatabaseServices.SweepOptions).
namespace Teigha.DatabaseServices
{
	/// <summary>Sweep settings, fixed once made; a builder makes changed ones.</summary>
	public class SweepOptions
	{
		public SweepOptions()
		{
			ScaleFactor = 1;
		}

		public SweepOptions(SweepOptions options)
		{
			ScaleFactor = options.ScaleFactor;
			Align = options.Align;
			AlignAngle = options.AlignAngle;
			AlignStart = options.AlignStart;
			Bank = options.Bank;
			CheckIntersections = options.CheckIntersections;
			DraftAngle = options.DraftAngle;
			StartDraftDist = options.StartDraftDist;
			EndDraftDist = options.EndDraftDist;
			TwistAngle = options.TwistAngle;
		}

		public double ScaleFactor { get; internal set; }
		public SweepOptionsAlignOption Align { get; internal set; }
		public double AlignAngle { get; internal set; }
		public bool AlignStart { get; internal set; }
		public bool Bank { get; internal set; }
		public bool CheckIntersections { get; internal set; }
		public double DraftAngle { get; internal set; }
		public double StartDraftDist { get; internal set; }
		public double EndDraftDist { get; internal set; }
		public double TwistAngle { get; internal set; }
	}
}
