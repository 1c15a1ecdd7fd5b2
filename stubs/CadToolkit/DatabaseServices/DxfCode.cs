// Stands in for the toolkit's DXF group codes (Teigha.DatabaseServices.DxfCode).
namespace Teigha.DatabaseServices
{
	public enum DxfCode
	{
		Start = 0,
		ExtendedDataAsciiString = 1000,
		ExtendedDataRegAppName = 1001
	}
}
