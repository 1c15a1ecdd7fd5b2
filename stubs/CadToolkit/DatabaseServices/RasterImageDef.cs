// Stands in for the toolkit's image definition (Teigha.DatabaseServices.RasterImageDef): the file an image is taken from.
using System;
using System.IO;

namespace Teigha.DatabaseServices
{
	/// <summary>
	/// The image file as given (SourceFileName) and where it was found (ActiveFileName): the file itself
	/// when it exists, else the file of that name beside the drawing, else none (""). Loading reads
	/// nothing (no image is shown); it tells whether the file is there.
	/// </summary>
	public class RasterImageDef : DBObject
	{
		string sourceFileName = "";

		public RasterImageDef() : base(IntPtr.Zero, true)
		{
		}

		public string SourceFileName
		{
			get => sourceFileName;
			set
			{
				sourceFileName = value;
				ActiveFileName = Find(value);
			}
		}

		public string ActiveFileName { get; set; } = "";

		public bool IsLoaded { get; private set; }

		public void Load()
		{
			IsLoaded = ActiveFileName.Length > 0 && File.Exists(ActiveFileName);
		}

		string Find(string fileName)
		{
			if (File.Exists(fileName))
				return Path.GetFullPath(fileName);
			string drawingFolder = Database == null || Database.Filename.Length == 0 ? null : Path.GetDirectoryName(Database.Filename);
			string beside = drawingFolder == null ? null : Path.Combine(drawingFolder, Path.GetFileName(fileName));
			return beside != null && File.Exists(beside) ? beside : "";
		}
	}
}
