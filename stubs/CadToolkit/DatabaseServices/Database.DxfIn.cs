// Stands in for the toolkit's database (Teigha.DatabaseServices.Database): reading a drawing written by DxfOut, and undo.
using System;
using System.IO;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		/// <summary>Reads a drawing that DxfOut wrote (the stand-in's own format; DXF is not rebuilt). The log gets nothing.</summary>
		public void DxfIn(string fileName, string logFilename)
		{
			BeginDxfIn?.Invoke(this, EventArgs.Empty);
			ReadDwgFile(fileName, FileShare.Read, false, "");
			DxfInComplete?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>The stand-in keeps no undo: changes take effect at once, so there is nothing to take back.</summary>
		public void Undo()
		{
		}
	}
}
