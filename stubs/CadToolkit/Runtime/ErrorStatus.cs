// Stands in for the drawing toolkit's result codes (Teigha.Runtime.ErrorStatus): the ones its callers and the stand-in name.
namespace Teigha.Runtime
{
	public enum ErrorStatus
	{
		OK,
		NotImplementedYet,
		InvalidExtents,
		InvalidInput = 5, // the value that callers name by number
		InvalidAxis,
		NoActiveTransactions,
		NotInDatabase,
		LockViolation,
		NullObjectId,
		NameTooLong,
		NotApplicable,
		DuplicateKey,
		KeyNotFound,
		InvalidExpression,
		ModuleNotLoaded,
		FileNotFound,
		InvalidObjectId,
		WasErased
	}
}
