// Stands in for the drawing toolkit's maker of sweep settings (Teigha.DatabaseServices.SweepOptionsBuilder).
namespace Teigha.DatabaseServices
{
	public class SweepOptionsBuilder
	{
		readonly SweepOptions options;

		public SweepOptionsBuilder()
		{
			options = new SweepOptions();
		}

		public SweepOptionsBuilder(SweepOptions options)
		{
			this.options = options == null ? new SweepOptions() : new SweepOptions(options);
		}

		public double ScaleFactor { get => options.ScaleFactor; set => options.ScaleFactor = value; }
		public SweepOptionsAlignOption Align { get => options.Align; set => options.Align = value; }
		public double AlignAngle { get => options.AlignAngle; set => options.AlignAngle = value; }
		public bool AlignStart { get => options.AlignStart; set => options.AlignStart = value; }
		public bool Bank { get => options.Bank; set => options.Bank = value; }
		public bool CheckIntersections { get => options.CheckIntersections; set => options.CheckIntersections = value; }
		public double DraftAngle { get => options.DraftAngle; set => options.DraftAngle = value; }
		public double StartDraftDist { get => options.StartDraftDist; set => options.StartDraftDist = value; }
		public double EndDraftDist { get => options.EndDraftDist; set => options.EndDraftDist = value; }
		public double TwistAngle { get => options.TwistAngle; set => options.TwistAngle = value; }

		public SweepOptions ToSweepOptions()
		{
			return new SweepOptions(options);
		}
	}
}
