// Stands in for the toolkit's callback of an associative evaluation (Teigha.DatabaseServices.AssocEvaluationCallback): what a caller is told as actions are evaluated.
namespace Teigha.DatabaseServices
{
	public abstract class AssocEvaluationCallback
	{
	}
}
