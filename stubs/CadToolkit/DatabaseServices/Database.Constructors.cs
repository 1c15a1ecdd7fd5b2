// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): a new default drawing, and another way to read one.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>A new default drawing.</summary>
		public Database() : this(true, false)
		{
		}

		public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password, bool readLazily)
		{
			ReadDwgFile(fileName, mode, allowCPConversion, password);
		}
	}
}
