// Stands in for the drawing toolkit's swept surface (Teigha.DatabaseServices.SweptSurface).
namespace Teigha.DatabaseServices
{
	/// <summary>A profile swept along a path: it keeps the profile, the path and the options.</summary>
	public class SweptSurface : Surface
	{
		public Entity SweepEntity { get; private set; }
		public Entity PathEntity { get; private set; }
		public SweepOptions SweepOptions { get; private set; }

		public void CreateSweptSurface(Entity sweepEntity, Entity pathEntity, SweepOptions sweepOptions)
		{
			SweepEntity = sweepEntity;
			PathEntity = pathEntity;
			SweepOptions = sweepOptions;
		}
	}
}
