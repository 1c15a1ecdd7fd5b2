// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): header values read and set by name as system variables.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Whether dimension blocks are to be made again when dimensions are read (RecomputeDimBlocksRequired).</summary>
		public bool RecomputeDimBlocksRequired { get; set; } = true;
	}
}
