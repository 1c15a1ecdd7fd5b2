// Stands in for the toolkit's DXF group codes (Teigha.DatabaseServices.DxfCode).
namespace Teigha.DatabaseServices
{
	public enum DxfCode
	{
		Start = 0,
		Text = 1,
		Handle = 5,
		LayerName = 8,
		XCoordinate = 10,
		Real = 40,
		Color = 62,
		HasSubentities = 66,
		Int16 = 70,
		Int32 = 90,
		NormalX = 210,
		Int8 = 280,
		Bool = 290,
		BinaryChunk = 310,
		SoftPointerId = 330,
		XDataStart = 1000,
		ExtendedDataAsciiString = 1000,
		ExtendedDataRegAppName = 1001
	}
}
