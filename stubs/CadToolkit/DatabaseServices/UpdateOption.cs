// Stands in for the toolkit's update options of a data link, as flags (Teigha.DatabaseServices.UpdateOption): the values its callers name.
namespace Teigha.DatabaseServices
{
	[System.Flags]	public enum UpdateOption
	{
		None = 0,
		AllowSourceUpdate = 1
	}
}
