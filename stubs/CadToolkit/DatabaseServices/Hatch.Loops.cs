// Stands in for the toolkit's hatch (Teigha.DatabaseServices.Hatch): its pattern, style, boundary loops and pattern lines.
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

		/// <summary>A loop of the polyline's segments: straight, or arcs where the vertex's bulge is not 0.</summary>
		public void AppendLoop(HatchLoopTypes loopType, Point2dCollection vertices, DoubleCollection bulges)
		{
			var loop = new HatchLoop(loopType);
			for (int i = 0; i + 1 < vertices.Count; i++)
			{
				Point2d start = vertices[i], end = vertices[i + 1];
				double bulge = bulges != null && i < bulges.Count ? bulges[i] : 0;
				if (bulge == 0)
				{
					loop.Curves.Add(new LineSegment2d(start, end));
					continue;
				}
				Vector2d chord = end - start;
				Point2d middle = start + chord * 0.5 + new Vector2d(chord.Y, -chord.X) * (bulge / 2);
				loop.Curves.Add(new CircularArc2d(start, middle, end));
			}
			loops.Add(loop);
		}

		/// <summary>A hatch explodes into its pattern lines; the stand-in works out none (NumberOfHatchLines is 0).</summary>
		public void Explode(DBObjectCollection entitySet)
		{
		}
	}
}
