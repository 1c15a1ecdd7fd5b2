// Stands in for the toolkit's DXF group codes (Teigha.DatabaseServices.DxfCode).
namespace Teigha.DatabaseServices
{
	public enum DxfCode
	{
		Start = 0,
		Text = 1,
		Real = 40,
		ExtendedDataAsciiString = 1000,
		ExtendedDataRegAppName = 1001
	}
}
