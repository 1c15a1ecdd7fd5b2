// Stands in for the toolkit's surface entity (Teigha.DatabaseServices.Surface): transforms.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Surface
	{
		/// <summary>The stand-in's surfaces have no body, so there is nothing to move.</summary>
		public override void TransformBy(Matrix3d transform)
		{
		}
	}
}
