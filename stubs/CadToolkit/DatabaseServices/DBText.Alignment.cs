// Stands in for the toolkit's text (Teigha.DatabaseServices.DBText): placing it by its alignment.
namespace Teigha.DatabaseServices
{
	public partial class DBText
	{
		/// <summary>The position would follow from the alignment point and the text's measured size; the stand-in has no fonts to measure with, so it stays.</summary>
		public void AdjustAlignment(Database alternateDatabaseToUse)
		{
		}
	}
}
