// Stands in for the toolkit's hatch (Teigha.DatabaseServices.Hatch): its pattern, its boundary loops, its evaluation and its pattern lines.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A loop of boundary curves is kept as their ids, and the hatch lies where they do; a loop given by its vertices is not kept.</summary>
	public partial class Hatch
	{
		readonly List<ObjectId[]> loops = new List<ObjectId[]>();

		public void SetHatchPattern(HatchPatternType patternType, string patternName)
		{
			PatternType = patternType;
			PatternName = patternName;
		}

		public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjectIds)
		{
			loops.Add(dbObjectIds.ToArray());
		}

		public void AppendLoop(HatchLoopTypes loopType, Point2dCollection vertices, DoubleCollection bulges)
		{
		}

		/// <summary>Nothing is drawn, so there are no pattern lines to work out.</summary>
		public void EvaluateHatch(bool underEstimateNumLines)
		{
		}

		/// <summary>A hatch explodes into its pattern lines; the stand-in works out none (NumberOfHatchLines is 0).</summary>
		public void Explode(DBObjectCollection entitySet)
		{
		}

		internal override IEnumerable<Point3d> DefiningPoints => loops.SelectMany(loop => loop).SelectMany(id => ((Entity)id.Open(OpenMode.ForRead)).DefiningPoints);

		/// <summary>The loops in the drawing file: the handles of each loop's curves split by ',', loops by ';'.</summary>
		[Saved]
		internal string Loops
		{
			get => loops.Count == 0 ? null : String.Join(";", loops.Select(loop => String.Join(",", loop.Select(id => id.Handle.ToString()))));
			set
			{
				loops.Clear();
				foreach (string loop in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					loops.Add(loop.Split(',').Select(handle => Database.IdOf(Convert.ToInt64(handle, 16))).ToArray());
			}
		}
	}
}
