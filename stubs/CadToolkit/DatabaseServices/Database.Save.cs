// Stands in for the toolkit's database (Teigha.DatabaseServices): its file name and the saves that use it.
namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>The file the drawing was last read from or saved to; empty for a new drawing.</summary>
		public string Filename { get; private set; } = "";

		/// <summary>Saves to the file the drawing came from (or was last saved to).</summary>
		public void Save()
		{
			if (Filename.Length == 0)
				throw new Runtime.Exception("The drawing has no file name yet.");
			SaveAs(Filename, DwgVersion.Current);
		}

		/// <summary>
		/// Every save type writes the stand-in's own drawing format (DXF and DXB bytes are not rebuilt);
		/// that format has no use for the last two values.
		/// </summary>
		public void SaveAs(string fileName, SaveType saveType, DwgVersion version, bool flag, int value)
		{
			SaveAs(fileName, version);
		}
	}
}
