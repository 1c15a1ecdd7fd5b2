// Stands in for the drawing toolkit's boundary representation enums (Teigha.BoundaryRepresentation).
namespace Teigha.BoundaryRepresentation
{
	public enum ValidationLevel
	{
		FullValidation,
		QuickBrep,
		None
	}

	public enum PointContainment
	{
		Inside,
		Outside,
		OnBoundary
	}

	public enum ShellType
	{
		Unclassified,
		Exterior,
		Interior
	}

	public enum LoopType
	{
		Unclassified,
		Exterior,
		Interior,
		Winding
	}

	public enum Element2dShape
	{
		Default,
		AllQuadrilaterals,
		AllTriangles
	}

	/// <summary>The boundary representation's own status codes (the stand-in raises none of them).</summary>
	public enum ErrorStatus
	{
		OK
	}
}
