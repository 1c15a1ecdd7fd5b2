// Stands in for the toolkit's spline (Teigha.DatabaseServices.Spline): transforms.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
	public partial class Spline
	{
		/// <summary>A spline is the same curve of its transformed control points (and fit points).</summary>
		public override void TransformBy(Matrix3d transform)
		{
			for (int i = 0; i < controlPoints.Count; i++)
				controlPoints[i] = controlPoints[i].TransformBy(transform);
			for (int i = 0; i < fitPoints.Count; i++)
				fitPoints[i] = fitPoints[i].TransformBy(transform);
			StartFitTangent = StartFitTangent.TransformBy(transform);
			EndFitTangent = EndFitTangent.TransformBy(transform);
		}
	}
}
