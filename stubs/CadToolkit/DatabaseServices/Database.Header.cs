// Stands in for the drawing toolkit's database (Teigha.DatabaseServices): more tables, dictionaries and header values, and more ways to read and write.
using System;
using System.Drawing;
using System.IO;

namespace Teigha.DatabaseServices
{
	public partial class Database
	{
		public ObjectId DimStyleTableId => TableOrNew<DimStyleTable>();
		public ObjectId ViewportTableId => TableOrNew<ViewportTable>();

		/// <summary>The materials, in the named objects dictionary under ACAD_MATERIAL; made the first time it is asked for.</summary>
		public ObjectId MaterialDictionaryId
		{
			get
			{
				var named = (DBDictionary)Find(NamedObjectsDictionaryId);
				return named.Contains("ACAD_MATERIAL") ? named.GetAt("ACAD_MATERIAL") : named.SetAt("ACAD_MATERIAL", new DBDictionary());
			}
		}

		public DatabaseSummaryInfo SummaryInfo { get; set; } = new DatabaseSummaryInfoBuilder().ToDatabaseSummaryInfo();

		/// <summary>The preview image; the stand-in's drawing files hold none.</summary>
		public Bitmap ThumbnailBitmap { get; set; }
		public bool RetainOriginalThumbnailBitmap { get; set; }

		/// <summary>False when a layout, not model space, is the current space (TILEMODE 0).</summary>
		public bool TileMode { get; set; } = true;

		/// <summary>The next handle to give, saved so that a handle that was erased is not given again.</summary>
		[Saved]
		long HandleSeed
		{
			get => nextHandle;
			set => nextHandle = value;
		}

		// Header values: solid history shown, solid history recorded.
		public int ShowHist { get; set; } = 1;
		public int SolidHist { get; set; }

		ObjectId TableOrNew<T>() where T : SymbolTable, new()
		{
			ObjectId id = TableId(typeof(T));
			return id.IsNull ? AddTable(new T()).ObjectId : id;
		}

		public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
		{
			ReadDwgFile(fileName, mode == FileOpenMode.OpenForReadAndWriteNoShare ? FileShare.None : FileShare.Read, allowCPConversion, password);
		}

		public void SaveAs(string fileName, DwgVersion version, bool saveThumbnailImage)
		{
			SaveAs(fileName, version);
		}

		/// <summary>Writes the drawing in the stand-in's own file format (DXF is not rebuilt), so it reads back like a saved drawing.</summary>
		public void DxfOut(string fileName, int precision, DwgVersion version)
		{
			BeginDxfOut?.Invoke(this, EventArgs.Empty);
			SaveAs(fileName, version);
			DxfOutComplete?.Invoke(this, EventArgs.Empty);
		}
	}
}
