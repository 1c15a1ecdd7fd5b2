// Stands in for the toolkit's 3D solid (Teigha.DatabaseServices.Solid3d). Solid modelling is not
// rebuilt: a solid keeps no shape, so it meets no other solid and a boolean leaves it as it is.
using System;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public enum BooleanOperationType
	{
		BoolIntersect
	}

	public class Solid3d : Entity
	{
		public Solid3d() : base(IntPtr.Zero, true)
		{
		}

		public void CreateBox(double xLen, double yLen, double zLen)
		{
		}

		public void CreateFrustum(double height, double xRadius, double yRadius, double topXRadius)
		{
		}

		public bool CheckInterference(Solid3d otherSolid)
		{
			return false;
		}

		public void BooleanOperation(BooleanOperationType operation, Solid3d solid)
		{
		}

		public override void TransformBy(Matrix3d transform)
		{
		}
	}
}
