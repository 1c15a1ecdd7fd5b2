// Stands in for the toolkit's hatch boundary loop (Teigha.DatabaseServices.HatchLoop): its kind and its edges.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class HatchLoop
	{
		public HatchLoop(HatchLoopTypes loopType)
		{
			LoopType = loopType;
		}

		public HatchLoopTypes LoopType { get; }
		public Curve2dCollection Curves { get; } = new Curve2dCollection();

		/// <summary>The boundary entities of a loop made from them.</summary>
		internal ObjectId[] Boundary { get; set; }
	}
}
