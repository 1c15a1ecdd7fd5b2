// Stands in for the toolkit's 3D solid (Teigha.DatabaseServices.Solid3d): transforms.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Solid3d
	{
		/// <summary>The stand-in's solids have no body, so there is nothing to move.</summary>
		public override void TransformBy(Matrix3d transform)
		{
		}
	}
}
