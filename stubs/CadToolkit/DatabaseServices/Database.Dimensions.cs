// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): a table only if it has one, and whether it is being read.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The table of the type; Null when the drawing has none yet (unlike the table ids, this makes none).</summary>
		internal ObjectId ExistingTableId<T>() where T : SymbolTable
		{
			return TableId(typeof(T));
		}

		/// <summary>True while the drawing file's objects are set up, some of them before the records they name.</summary>
		internal bool Reading { get; set; }
	}
}
