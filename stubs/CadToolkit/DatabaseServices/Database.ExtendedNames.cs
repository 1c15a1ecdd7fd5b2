// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): whether its symbol names may be extended ones (EXTNAMES).
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public bool AllowExtendedNames { get; set; } = true;
	}
}
