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

		/// <summary>The image definitions, in the named objects dictionary under ACAD_IMAGE_DICT; made the first time it is asked for.</summary>
		public static ObjectId CreateImageDictionary(Database database)
		{
			var named = (DBDictionary)database.Find(database.NamedObjectsDictionaryId);
			return named.Contains("ACAD_IMAGE_DICT") ? named.GetAt("ACAD_IMAGE_DICT") : named.SetAt("ACAD_IMAGE_DICT", new DBDictionary());
		}

		/// <summary>How many images of the drawing show this definition; none of them is transparent in the stand-in.</summary>
		public int GetEntityCount(out bool pbLocked)
		{
			pbLocked = false;
			int count = 0;
			if (Database != null)
				foreach (DBObject obj in Database.Objects)
					if (obj is RasterImage image && image.ImageDefId == ObjectId)
						count++;
			return count;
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
