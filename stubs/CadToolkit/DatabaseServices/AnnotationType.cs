// Stands in for the toolkit's leader annotation kinds (Teigha.DatabaseServices.AnnotationType).
namespace Teigha.DatabaseServices
{
	public enum AnnotationType
	{
		NoAnnotation = 3
	}
}
