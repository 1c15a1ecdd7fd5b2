// Stands in for the drawing toolkit's planar surface (Teigha.DatabaseServices.PlaneSurface).
namespace Teigha.DatabaseServices
{
	/// <summary>A flat surface made from a region; it keeps the region.</summary>
	public class PlaneSurface : Surface
	{
		public Region Region { get; private set; }

		public void CreateFromRegion(Region region)
		{
			Region = region;
		}
	}
}
