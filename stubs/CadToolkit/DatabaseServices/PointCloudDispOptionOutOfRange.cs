// Stands in for the toolkit's ways of showing points out of a colour range (Teigha.DatabaseServices.PointCloudDispOptionOutOfRange): the values its callers name.
namespace Teigha.DatabaseServices
{
	public enum PointCloudDispOptionOutOfRange
	{
		IgnoreOutOfRange
	}
}
