// Stands in for the toolkit's hatch (Teigha.DatabaseServices.Hatch): its pattern, style and boundary loops.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Hatch
	{
		readonly List<HatchLoop> loops = new List<HatchLoop>();

		public HatchStyle HatchStyle { get; set; }
		public int NumberOfLoops => loops.Count;

		public void SetHatchPattern(HatchPatternType patternType, string patternName)
		{
			PatternType = patternType;
			PatternName = patternName;
		}

		public void AppendLoop(HatchLoop loop)
		{
			loops.Add(loop);
		}

		/// <summary>A loop of the boundary entities (kept by id).</summary>
		public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds)
		{
			loops.Add(new HatchLoop(loopType) { Boundary = dbObjIds });
		}

		/// <summary>A loop of the curves; the edge types are not read.</summary>
		public void AppendLoop(HatchLoopTypes loopType, Curve2dCollection edgePtrs, IntegerCollection edgeTypes)
		{
			var loop = new HatchLoop(loopType);
			foreach (Curve2d curve in edgePtrs)
				loop.Curves.Add(curve);
			loops.Add(loop);
		}
	}
}
