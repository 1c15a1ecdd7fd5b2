// Stands in for the drawing toolkit's module loader (Teigha.Runtime.DynamicLinker).
namespace Teigha.Runtime
{
	/// <summary>Loads the toolkit's native modules. The stand-in has none, so every load answers null.</summary>
	public sealed class DynamicLinker
	{
		internal DynamicLinker()
		{
		}

		public Module LoadModule(string moduleName, bool silent, bool throwIfNotFound)
		{
			return null;
		}

		public Module LoadApp(string appName, bool silent, bool throwIfNotFound)
		{
			return null;
		}

		public bool UnloadModule(string moduleName, bool silent)
		{
			return false;
		}

		public bool UnloadApp(string appName, bool silent)
		{
			return false;
		}
	}
}
