// Stands in for the drawing toolkit's swept surface (Teigha.DatabaseServices.SweptSurface).
namespace Teigha.DatabaseServices
{
	/// <summary>A profile swept along a path: it keeps the profile, the path and the options.</summary>
	public class SweptSurface : Surface
	{
		public Entity SweepEntity { get; private set; }
		public Entity PathEntity { get; private set; }
		public SweepOptions SweepOptions { get; set; }

		public void CreateSweptSurface(Entity sweepEntity, Entity pathEntity, SweepOptions sweepOptions)
		{
			SweepEntity = sweepEntity;
			PathEntity = pathEntity;
			SweepOptions = sweepOptions;
		}

		/// <summary>The options' bank.</summary>
		public bool Bank
		{
			get => SweepOptions?.Bank ?? false;
			set => SweepOptions = new SweepOptionsBuilder(SweepOptions) { Bank = value }.ToSweepOptions();
		}

		/// <summary>The options' scale factor.</summary>
		public double ScaleAlongPath
		{
			get => SweepOptions?.ScaleFactor ?? 1;
			set => SweepOptions = new SweepOptionsBuilder(SweepOptions) { ScaleFactor = value }.ToSweepOptions();
		}

		/// <summary>The options' twist angle.</summary>
		public double TwistAlongPath
		{
			get => SweepOptions?.TwistAngle ?? 0;
			set => SweepOptions = new SweepOptionsBuilder(SweepOptions) { TwistAngle = value }.ToSweepOptions();
		}

		/// <summary>The options' align angle: how far the profile is turned about the path.</summary>
		public double ProfileRotation
		{
			get => SweepOptions?.AlignAngle ?? 0;
			set => SweepOptions = new SweepOptionsBuilder(SweepOptions) { AlignAngle = value }.ToSweepOptions();
		}
	}
}
