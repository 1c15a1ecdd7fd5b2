namespace Teigha.DatabaseServices
{
	public class XrefGraphNode
	{
	}
}
