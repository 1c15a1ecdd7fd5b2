// Stands in for the toolkit's drawing units systems (Teigha.DatabaseServices.MeasurementValue).
namespace Teigha.DatabaseServices
{
	public enum MeasurementValue
	{
		English,
		Metric
	}
}
