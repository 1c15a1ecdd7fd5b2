// Stands in for the toolkit's data table cell (Teigha.DatabaseServices.DataCell): one value and its kind.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public class DataCell
	{
		public CellType Type { get; private set; }
		public object Value { get; private set; }

		void Set(CellType type, object value)
		{
			Type = type;
			Value = value;
		}

		public void SetBool(bool value) => Set(CellType.Bool, value);
		public void SetString(string value) => Set(CellType.CharPtr, value);
		public void SetDouble(double value) => Set(CellType.Double, value);
		public void SetInteger(int value) => Set(CellType.Integer, value);
		public void SetObjectId(ObjectId value) => Set(CellType.ObjectId, value);
		public void SetSoftOwnershipId(ObjectId value) => Set(CellType.SoftOwnerId, value);
		public void SetSoftPointerId(ObjectId value) => Set(CellType.SoftPointerId, value);
		public void SetHardOwnershipId(ObjectId value) => Set(CellType.HardOwnerId, value);
		public void SetHardPointerId(ObjectId value) => Set(CellType.HardPointerId, value);
		public void SetPoint(Point3d value) => Set(CellType.Point, value);
		public void SetVector(Vector3d value) => Set(CellType.Vector, value);
	}
}
