// Stands in for the drawing toolkit's system objects (Teigha.Runtime.SystemObjects).
namespace Teigha.Runtime
{
	/// <summary>The toolkit's process-wide objects.</summary>
	public static partial class SystemObjects
	{
		public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
	}
}
