// Stands in for the drawing toolkit's boundary representation error (Teigha.BoundaryRepresentation.Exception).
namespace Teigha.BoundaryRepresentation
{
	public class Exception : System.Exception
	{
		public Exception(ErrorStatus errorStatus) : base(errorStatus.ToString())
		{
			ErrorStatus = errorStatus;
		}

		public ErrorStatus ErrorStatus { get; }
	}
}
