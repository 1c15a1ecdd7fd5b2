// Stands in for the toolkit's entity (Teigha.DatabaseServices.Entity): its grips.
using System.Collections.Generic;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public abstract partial class Entity
	{
		public void GetGripPoints(Point3dCollection gripPoints, IntegerCollection snapModes, IntegerCollection geometryIds)
		{
			GripOverrule.Run(this, chain => chain.GetGripPoints(this, gripPoints, snapModes, geometryIds));
		}

		public void GetGripPoints(GripDataCollection grips, double curViewUnitSize, int gripSize, Vector3d curViewDir, GetGripPointsFlags bitFlags)
		{
			GripOverrule.Run(this, chain => chain.GetGripPoints(this, grips, curViewUnitSize, gripSize, curViewDir, bitFlags));
		}

		/// <summary>The entity's own grips: its defining points unless its type places them otherwise.</summary>
		internal virtual IEnumerable<Point3d> GripPoints => DefiningPoints;
	}
}
