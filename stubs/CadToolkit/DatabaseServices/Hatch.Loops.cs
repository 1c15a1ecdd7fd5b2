// Stands in for the toolkit's hatch (Teigha.DatabaseServices.Hatch): its boundary loops and its pattern lines.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Hatch
	{
		/// <summary>The stand-in keeps no boundary loops (see the class).</summary>
		public void AppendLoop(HatchLoopTypes loopType, Point2dCollection vertices, DoubleCollection bulges)
		{
		}

		/// <summary>A hatch explodes into its pattern lines; the stand-in works out none (NumberOfHatchLines is 0).</summary>
		public void Explode(DBObjectCollection entitySet)
		{
		}
	}
}
