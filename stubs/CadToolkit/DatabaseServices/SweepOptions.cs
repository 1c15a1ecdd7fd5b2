// Stands in for the drawing toolkit's sweep settings (Teigha.DatabaseServices.SweepOptions).
using Teigha.Geometry;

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
			BasePoint = options.BasePoint;
			PathEntityTransform = options.PathEntityTransform;
			SweepEntityTransform = options.SweepEntityTransform;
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
		public Point3d BasePoint { get; internal set; }
		public Matrix3d PathEntityTransform { get; internal set; } = Matrix3d.Identity;
		public Matrix3d SweepEntityTransform { get; internal set; } = Matrix3d.Identity;

		public object Clone()
		{
			return new SweepOptions(this);
		}

		/// <summary>Any curve can be a path.</summary>
		public void CheckPathCurve(Entity pathEnt, bool displayErrorMessages)
		{
		}

		/// <summary>The profile's length, whether it closes, and the plane (or line) it lies in.</summary>
		public SweepOptionsCheckSweepCurveOut CheckSweepCurve(Entity sweepEnt, bool displayErrorMessages)
		{
			return new SweepOptionsCheckSweepCurveOut((Curve)sweepEnt);
		}
	}
}
