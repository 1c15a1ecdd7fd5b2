// Stands in for the drawing toolkit's exception (Teigha.Runtime.Exception): its status, named in its message as e and the status.
namespace Teigha.Runtime
{
	public partial class Exception
	{
		public Exception(ErrorStatus errorStatus) : base("e" + errorStatus)
		{
			ErrorStatus = errorStatus;
		}

		public Exception(ErrorStatus errorStatus, string message) : base(message)
		{
			ErrorStatus = errorStatus;
		}

		public ErrorStatus ErrorStatus { get; }
	}
}
