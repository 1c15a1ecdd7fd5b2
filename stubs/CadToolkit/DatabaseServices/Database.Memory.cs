// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): a drawing read from bytes, and files read whole.
using System.IO;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Reads the drawing from the bytes of a drawing file (the stand-in's format).</summary>
		public void ReadDwgFileFromMemory(byte[] buffer, bool allowCPConversion, string password)
		{
			string file = Path.GetTempFileName();
			try
			{
				File.WriteAllBytes(file, buffer);
				ReadDwgFile(file, FileShare.Read, allowCPConversion, password);
				Filename = "";
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>Reads what is left of the file so it can be closed; the stand-in reads a file whole when it opens it.</summary>
		public void CloseInput(bool closeFile)
		{
		}
	}
}
