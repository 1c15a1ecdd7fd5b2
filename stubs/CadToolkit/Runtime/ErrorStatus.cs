// Stands in for the drawing toolkit's error codes (Teigha.Runtime.ErrorStatus).
namespace Teigha.Runtime
{
	public enum ErrorStatus
	{
		OK,
		NotApplicable,
		InvalidInput,
		KeyNotFound,
		NullObjectId,
		WasErased,
		NotInDatabase,
		FileNotFound
	}
}
