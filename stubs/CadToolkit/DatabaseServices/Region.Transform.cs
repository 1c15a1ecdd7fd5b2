// Stands in for the toolkit's region (Teigha.DatabaseServices.Region): transforms.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Region
	{
		/// <summary>The stand-in's regions have no body to move; their normal turns with the transform.</summary>
		public override void TransformBy(Matrix3d transform)
		{
			Normal = Normal.TransformBy(transform).GetNormal();
		}
	}
}
