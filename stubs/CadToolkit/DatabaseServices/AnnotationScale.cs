// Stands in for the toolkit's annotation scale (Teigha.DatabaseServices.AnnotationScale): paper units to drawing units.
namespace Teigha.DatabaseServices
{
	public class AnnotationScale : ObjectContext
	{
		public double PaperUnits { get; set; }
		public double DrawingUnits { get; set; }
		public bool IsTemporaryScale { get; set; }

		/// <summary>Paper units per drawing unit: 1 to 50 gives 0.02.</summary>
		public double Scale => PaperUnits / DrawingUnits;
	}
}
