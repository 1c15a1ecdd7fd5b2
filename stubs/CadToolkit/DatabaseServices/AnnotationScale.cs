// Stands in for the toolkit's annotation scale (Teigha.DatabaseServices.AnnotationScale): paper units to drawing units.
namespace Teigha.DatabaseServices
{
	public class AnnotationScale : ObjectContext
	{
		public double PaperUnits { get; set; } = 1;
		public double DrawingUnits { get; set; } = 1;
		public bool IsTemporaryScale { get; set; }
		public double Scale => PaperUnits / DrawingUnits;
	}
}
