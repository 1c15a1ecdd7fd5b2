// Stands in for the drawing toolkit's loader of its architecture modules (Teigha.TD.ExcludedFromTd).
using Teigha.Runtime;

namespace Teigha.TD.ExcludedFromTd
{
	public static class ServicesExtensions
	{
		/// <summary>The architecture modules are native; the stand-in has none, so they never load.</summary>
		public static bool LoadArchitecture(this Services services)
		{
			return false;
		}
	}
}
