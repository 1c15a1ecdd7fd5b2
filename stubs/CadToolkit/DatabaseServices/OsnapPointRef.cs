// Stands in for the toolkit's point snapped to an entity (Teigha.DatabaseServices.OsnapPointRef).
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	/// <summary>A point got by an object snap on the entity at the end of its main path (a second path for an intersection snap).</summary>
	public class OsnapPointRef : PointRef
	{
		readonly XrefFullSubentityPath main = new XrefFullSubentityPath(), intersect = new XrefFullSubentityPath();

		public Point3d Point { get; set; }
		public ObjectSnapModes OsnapType { get; set; }
		public double NearPointParam { get; set; }
		public Handle[] XrefHandles { get; set; } = new Handle[0];
		public Handle[] XrefIntHandles { get; set; } = new Handle[0];
		public FullSubentityPath IdPath { get; set; }
		public FullSubentityPath IntIdPath { get; set; }
		public OsnapPointRef LastPointRef { get; set; }

		public XrefFullSubentityPath MainEntity()
		{
			return main;
		}

		public XrefFullSubentityPath IntersectEntity()
		{
			return intersect;
		}

		/// <summary>A start or end snap keeps its point on a mirror: nothing to update.</summary>
		public bool UpdateDueToMirror(bool isMirror)
		{
			return false;
		}

		/// <summary>The snapped point of the entity now: a curve's start or end point, else the point kept.</summary>
		internal Point3d Evaluate()
		{
			ObjectId[] ids = main.GetObjectIds();
			if (ids.Length == 0 || ids[ids.Length - 1].IsErased || !(ids[ids.Length - 1].Database.Find(ids[ids.Length - 1]) is Curve curve))
				return Point;
			return OsnapType == ObjectSnapModes.ModeStart ? curve.StartPoint : OsnapType == ObjectSnapModes.ModeEnd ? curve.EndPoint : Point;
		}

		internal ObjectId Geometry
		{
			get
			{
				ObjectId[] ids = main.GetObjectIds();
				return ids.Length == 0 ? ObjectId.Null : ids[ids.Length - 1];
			}
		}
	}
}
