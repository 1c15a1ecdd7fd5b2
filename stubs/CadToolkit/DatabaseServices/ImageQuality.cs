// Stands in for the toolkit's image qualities (Teigha.DatabaseServices.ImageQuality).
namespace Teigha.DatabaseServices
{
	public enum ImageQuality
	{
		Draft,
		High
	}
}
