// Stands in for the toolkit's multileader block connections (Teigha.DatabaseServices.BlockConnectionType).
namespace Teigha.DatabaseServices
{
	public enum BlockConnectionType
	{
		ConnectExtents
	}
}
