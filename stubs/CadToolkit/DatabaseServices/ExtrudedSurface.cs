// Stands in for the drawing toolkit's extruded surface (Teigha.DatabaseServices.ExtrudedSurface).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A profile swept along a direction: it keeps the profile, the direction (whose length is the height), the taper and the options.</summary>
	public class ExtrudedSurface : Surface
	{
		public Entity SweepEntity { get; private set; }
		public Vector3d SweepVec { get; set; }
		public SweepOptions SweepOptions { get; set; }

		public double Height
		{
			get => SweepVec.Length;
			set => SweepVec = SweepVec.GetNormal() * value;
		}

		public double TaperAngle
		{
			get => SweepOptions?.DraftAngle ?? 0;
			set => SweepOptions = new SweepOptionsBuilder(SweepOptions) { DraftAngle = value }.ToSweepOptions();
		}

		public void CreateExtrudedSurface(Entity sweepEntity, Vector3d directionVec, SweepOptions sweepOptions)
		{
			SweepEntity = sweepEntity;
			SetExtrude(directionVec, sweepOptions);
		}

		public void SetExtrude(Vector3d directionVec, SweepOptions sweepOptions)
		{
			SweepVec = directionVec;
			SweepOptions = sweepOptions;
		}
	}
}
