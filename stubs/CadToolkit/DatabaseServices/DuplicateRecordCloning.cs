// Stands in for the drawing toolkit's handling of duplicate records when cloning (Teigha.DatabaseServices.DuplicateRecordCloning).
namespace Teigha.DatabaseServices
{
	public enum DuplicateRecordCloning
	{
		Ignore
	}
}
