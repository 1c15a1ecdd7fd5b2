// Stands in for the toolkit's parts of a section's result (Teigha.DatabaseServices.SectionGeometry), under the names its callers use.
namespace Teigha.DatabaseServices
{
	public enum SectionGeometry
	{
		IntersectionBoundary,
		IntersectionFill,
		BackgroundGeometry,
		ForegroundGeometry,
		CurveTangencyLines,
		kIntersectionBoundary = IntersectionBoundary,
		kIntersectionFill = IntersectionFill,
		kBackgroundGeometry = BackgroundGeometry,
		kForegroundGeometry = ForegroundGeometry,
		kCurveTangencyLines = CurveTangencyLines
	}
}
