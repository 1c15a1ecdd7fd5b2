// Stands in for the drawing toolkit's services (Teigha.Runtime.Services): the running instance.
namespace Teigha.Runtime
{
	public sealed partial class Services
	{
		/// <summary>The services of this process; none ever start in the stand-in (no activation key exists), so it stays null.</summary>
		public static Services Current { get; private set; }
	}
}
