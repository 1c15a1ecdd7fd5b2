// Stands in for the drawing toolkit's boundary representation enums (Teigha.BoundaryRepresentation).
namespace Teigha.BoundaryRepresentation
{
	public enum ValidationLevel
	{
		QuickBrep,
		None
	}

	public enum PointContainment
	{
		Outside
	}

	public enum ShellType
	{
		Unclassified
	}

	public enum LoopType
	{
		Unclassified
	}

	public enum Element2dShape
	{
		Default,
		AllTriangles
	}

	/// <summary>The boundary representation's own status codes (the stand-in raises none of them).</summary>
	public enum ErrorStatus
	{
		OK
	}
}
