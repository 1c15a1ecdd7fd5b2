// Stands in for the toolkit's result of checking a loft's cross sections (Teigha.DatabaseServices.LoftOptionsCheckCurvesOut).
using System.Linq;

namespace Teigha.DatabaseServices
{
	public class LoftOptionsCheckCurvesOut
	{
		internal LoftOptionsCheckCurvesOut(Entity[] curves)
		{
			bool[] closed = curves.Select(entity => entity is Curve curve && curve.StartPoint.IsEqualTo(curve.EndPoint)).ToArray();
			AllClosed = closed.All(c => c);
			AllOpen = closed.All(c => !c);
			AllPlanar = curves.All(entity => entity.IsPlanar);
		}

		public bool AllClosed { get; }
		public bool AllOpen { get; }
		public bool AllPlanar { get; }
	}
}
