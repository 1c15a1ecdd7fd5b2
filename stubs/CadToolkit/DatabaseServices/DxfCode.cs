// Stands in for the toolkit's DXF group codes (Teigha.DatabaseServices.DxfCode).
namespace Teigha.DatabaseServices
{
	public enum DxfCode
	{
		Start = 0,
		Handle = 5,
		LayerName = 8,
		Color = 62,
		HasSubentities = 66,
		Int16 = 70,
		Int32 = 90,
		Int8 = 280,
		Bool = 290,
		BinaryChunk = 310,
		ExtendedDataAsciiString = 1000,
		ExtendedDataRegAppName = 1001
	}
}
