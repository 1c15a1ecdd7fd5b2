// Stands in for the CAD application's prompt status (IntelliCAD.EditorInput.PromptStatus).
namespace IntelliCAD.EditorInput
{
	public enum PromptStatus
	{
		None,
		OK,
		Cancel,
		Error,
		Keyword
	}
}
