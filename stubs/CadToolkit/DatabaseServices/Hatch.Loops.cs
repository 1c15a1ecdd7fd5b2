// Stands in for the toolkit's hatch (Teigha.DatabaseServices.Hatch): its pattern, style, boundary loops, its evaluation and its pattern lines.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// A loop is kept as given: the ids of its boundary curves (the hatch lies where they do, and the
	/// drawing file keeps them), or its edges as 2D curves (a loop given by vertices becomes its
	/// segments and arcs; these are not saved).
	/// </summary>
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

		public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjectIds)
		{
			loops.Add(new HatchLoop(loopType) { Boundary = dbObjectIds.ToArray() });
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

		/// <summary>Nothing is drawn, so there are no pattern lines to work out.</summary>
		public void EvaluateHatch(bool underEstimateNumLines)
		{
		}

		/// <summary>A hatch explodes into its pattern lines; the stand-in works out none (NumberOfHatchLines is 0).</summary>
		public void Explode(DBObjectCollection entitySet)
		{
		}

		IEnumerable<ObjectId[]> Boundaries => loops.Where(loop => loop.Boundary != null).Select(loop => loop.Boundary);

		internal override IEnumerable<Point3d> DefiningPoints => Boundaries.SelectMany(loop => loop).SelectMany(id => ((Entity)id.Open(OpenMode.ForRead)).DefiningPoints);

		/// <summary>The loops of boundary curves in the drawing file: the handles of each loop's curves split by ',', loops by ';'.</summary>
		[Saved]
		internal string Loops
		{
			get => !Boundaries.Any() ? null : String.Join(";", Boundaries.Select(loop => String.Join(",", loop.Select(id => id.Handle.ToString()))));
			set
			{
				loops.Clear();
				foreach (string loop in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					loops.Add(new HatchLoop(HatchLoopTypes.Default) { Boundary = loop.Split(',').Select(handle => Database.IdOf(Convert.ToInt64(handle, 16))).ToArray() });
			}
		}
	}
}
