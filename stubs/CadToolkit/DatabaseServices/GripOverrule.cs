// Stands in for the toolkit's grip overrule (Teigha.DatabaseServices.GripOverrule).
using System.Collections.Generic;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// An entity's grips go through the grip overrules that apply to it, first to last; each one's base
	/// call goes on to the next, and after the last to the entity's own grips.
	/// </summary>
	public abstract class GripOverrule : Overrule
	{
		/// <summary>For each grip call in progress (innermost last), the overrules still to run.</summary>
		static readonly Stack<Queue<GripOverrule>> pending = new Stack<Queue<GripOverrule>>();

		/// <summary>The start of each chain: it overrides nothing, so its calls go to the first overrule.</summary>
		static readonly GripOverrule chain = new Chain();

		public virtual void GetGripPoints(Entity entity, Point3dCollection gripPoints, IntegerCollection snapModes, IntegerCollection geometryIds)
		{
			GripOverrule next = Next();
			if (next != null)
				next.GetGripPoints(entity, gripPoints, snapModes, geometryIds);
			else
				foreach (Point3d point in entity.GripPoints)
					gripPoints.Add(point);
		}

		public virtual void GetGripPoints(Entity entity, GripDataCollection grips, double curViewUnitSize, int gripSize, Vector3d curViewDir, GetGripPointsFlags bitFlags)
		{
			GripOverrule next = Next();
			if (next != null)
				next.GetGripPoints(entity, grips, curViewUnitSize, gripSize, curViewDir, bitFlags);
			else
				foreach (Point3d point in entity.GripPoints)
					grips.Add(new GripData { GripPoint = point });
		}

		/// <summary>Moves grips; the stand-in's entities keep their shape under their own grips (grip editing is not rebuilt).</summary>
		public virtual void MoveGripPointsAt(Entity entity, GripDataCollection grips, Vector3d offset, MoveGripPointsFlags bitFlags)
		{
			Next()?.MoveGripPointsAt(entity, grips, offset, bitFlags);
		}

		/// <summary>Runs a grip call on an entity through the overrules that apply to it.</summary>
		internal static void Run(Entity entity, System.Action<GripOverrule> call)
		{
			pending.Push(new Queue<GripOverrule>(For<GripOverrule>(entity)));
			try
			{
				call(chain);
			}
			finally
			{
				pending.Pop();
			}
		}

		static GripOverrule Next()
		{
			Queue<GripOverrule> overrules = pending.Peek();
			return overrules.Count == 0 ? null : overrules.Dequeue();
		}

		sealed class Chain : GripOverrule
		{
		}
	}
}
