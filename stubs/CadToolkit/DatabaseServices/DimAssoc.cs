// Stands in for the toolkit's link of a dimension to geometry (Teigha.DatabaseServices.DimAssoc).
using System;
using System.Linq;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// Ties a dimension's points to snapped points of entities: updating the dimension moves a rotated or
	/// aligned dimension's extension line points to the current snapped points of Ref1 and Ref2.
	/// </summary>
	public class DimAssoc : DBObject
	{
		readonly OsnapPointRef[] pointRefs = new OsnapPointRef[4];

		public DimAssoc() : base(IntPtr.Zero, true)
		{
		}

		public ObjectId DimObjId { get; set; }
		public RotatedDimType RotatedType { get; set; }
		public bool TransSpatial { get; set; }

		/// <summary>A bit for each point that has a reference.</summary>
		public int AssocFlag => Enumerable.Range(0, 4).Where(i => pointRefs[i] != null).Sum(i => 1 << i);

		public void SetPointRef(DimAssocPointType type, OsnapPointRef pointRef)
		{
			pointRefs[(int)type] = pointRef;
		}

		public PointRef PointRef(DimAssocPointType type)
		{
			return pointRefs[(int)type];
		}

		public void UpdateDimension(bool forceUpdate, bool reset)
		{
			if (DimObjId.IsNull || DimObjId.IsErased)
				return;
			DBObject dimension = DimObjId.Database.Find(DimObjId);
			if (pointRefs[0] != null && dimension.GetType().GetProperty("XLine1Point") is var first && first != null)
				first.SetValue(dimension, pointRefs[0].Evaluate());
			if (pointRefs[1] != null && dimension.GetType().GetProperty("XLine2Point") is var second && second != null)
				second.SetValue(dimension, pointRefs[1].Evaluate());
		}

		/// <summary>Lets go of the geometry: no point has a reference any more.</summary>
		public void RemoveAssociativity(bool eraseAssocSolidAndBoundary)
		{
			Array.Clear(pointRefs, 0, pointRefs.Length);
		}

		/// <summary>Drops the references whose geometry is erased, or all of them when forced.</summary>
		public void RemovePointRef(bool forceRemove)
		{
			for (int i = 0; i < pointRefs.Length; i++)
				if (pointRefs[i] != null && (forceRemove || pointRefs[i].Geometry.IsErased))
					pointRefs[i] = null;
		}

		public bool IsAllGeomErased()
		{
			return pointRefs.Where(r => r != null).All(r => r.Geometry.IsNull || r.Geometry.IsErased);
		}

		/// <summary>Adds the ids of the entities the points refer to.</summary>
		public bool GetDimAssocGeomIds(ObjectIdCollection geomIds)
		{
			foreach (OsnapPointRef pointRef in pointRefs.Where(r => r != null && !r.Geometry.IsNull))
				geomIds.Add(pointRef.Geometry);
			return geomIds.Count > 0;
		}

		/// <summary>Makes the dimension tell this link of its changes.</summary>
		public void AddToDimensionReactor(bool isAdd)
		{
			if (isAdd && !DimObjId.IsNull && !DimObjId.IsErased)
				DimObjId.Database.Find(DimObjId).AddPersistentReactor(ObjectId);
		}
	}
}
