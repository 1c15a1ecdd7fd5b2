// Stands in for the drawing toolkit's vector list (Teigha.Geometry.Vector3dCollection).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Teigha.Geometry
{
	public class Vector3dCollection : Collection<Vector3d>
	{
		public Vector3dCollection()
		{
		}

		public Vector3dCollection(Vector3d[] vectors) : base(new List<Vector3d>(vectors))
		{
		}
	}
}
