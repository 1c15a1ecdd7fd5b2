// Stands in for the toolkit's ground plane background (Teigha.DatabaseServices.GroundPlaneBackground): sky, ground plane and underground colours behind a view.
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
	public class GroundPlaneBackground : Background
	{
		public EntityColor ColorSkyZenith { get; set; }
		public EntityColor ColorSkyHorizon { get; set; }
		public EntityColor ColorUndergroundHorizon { get; set; }
		public EntityColor ColorUndergroundAzimuth { get; set; }
		public EntityColor ColorGroundPlaneNear { get; set; }
		public EntityColor ColorGroundPlaneFar { get; set; }
	}
}
