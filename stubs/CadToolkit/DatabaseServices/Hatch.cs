// Stands in for the toolkit's hatch (Teigha.DatabaseServices.Hatch): a pattern filling loops of boundary curves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
	public enum HatchPatternType
	{
		PreDefined
	}

	public enum HatchLoopTypes
	{
		Default
	}

	/// <summary>Each loop is the list of boundary curves (by id) that close it.</summary>
	public class Hatch : Entity
	{
		readonly List<ObjectId[]> loops = new List<ObjectId[]>();

		public Hatch() : base(IntPtr.Zero, true)
		{
		}

		public HatchPatternType PatternType { get; private set; }
		public string PatternName { get; private set; }
		public bool Associative { get; set; }

		public void SetHatchPattern(HatchPatternType patternType, string patternName)
		{
			PatternType = patternType;
			PatternName = patternName;
		}

		public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjectIds)
		{
			loops.Add(dbObjectIds.ToArray());
		}

		/// <summary>Nothing is drawn, so there are no pattern lines to work out.</summary>
		public void EvaluateHatch(bool underEstimateNumLines)
		{
		}

		/// <summary>The box around the boundary curves.</summary>
		public override Extents3d GeometricExtents
		{
			get
			{
				Extents3d extents = Extents3d.Empty;
				foreach (ObjectId id in loops.SelectMany(loop => loop))
					extents.AddExtents(((Entity)id.Open(OpenMode.ForRead)).GeometricExtents);
				return extents;
			}
		}

		/// <summary>The loops in the drawing file: the handles of each loop's curves split by ',', loops by ';'.</summary>
		[Saved]
		internal string Loops
		{
			get => String.Join(";", loops.Select(loop => String.Join(",", loop.Select(id => id.Handle.ToString()))));
			set
			{
				loops.Clear();
				foreach (string loop in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					loops.Add(loop.Split(',').Select(handle => Database.IdOf(Convert.ToInt64(handle, 16))).ToArray());
			}
		}
	}
}
