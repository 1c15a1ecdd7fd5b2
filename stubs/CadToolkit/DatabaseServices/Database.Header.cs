// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): reading with an open mode, and header values beside Database.cs.
using System.IO;

namespace Teigha.DatabaseServices
{
	public enum FileOpenMode
	{
		OpenForReadAndAllShare
	}

	public partial class Database
	{
		/// <summary>False when a layout, not model space, is the current space (TILEMODE 0).</summary>
		public bool TileMode { get; set; } = true;

		/// <summary>The next handle to give, saved so that a handle that was erased is not given again.</summary>
		[Saved]
		long HandleSeed
		{
			get => nextHandle;
			set => nextHandle = value;
		}

		public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
		{
			ReadDwgFile(fileName, FileShare.ReadWrite, allowCPConversion, password);
		}
	}
}
