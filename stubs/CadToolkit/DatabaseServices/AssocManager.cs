// Stands in for the toolkit's evaluation of associative networks (Teigha.DatabaseServices.AssocManager).
namespace Teigha.DatabaseServices
{
	public static class AssocManager
	{
		/// <summary>Evaluates the drawing's top network; the stand-in keeps no dependencies to bring up to date, so all is evaluated.</summary>
		public static bool EvaluateTopLevelNetwork(Database database, object callback, int callbackOrder)
		{
			return true;
		}
	}
}
