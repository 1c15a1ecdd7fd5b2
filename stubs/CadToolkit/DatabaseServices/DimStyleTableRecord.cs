// Stands in for the drawing toolkit's dimension style (Teigha.DatabaseServices.DimStyleTableRecord).
using System;

namespace Teigha.DatabaseServices
{
	/// <summary>A dimension style: its text style, arrow blocks (by id or by name) and separate-arrows flag.</summary>
	public partial class DimStyleTableRecord : SymbolTableRecord
	{
		public DimStyleTableRecord() : base(IntPtr.Zero, true)
		{
		}

		public ObjectId Dimtxsty { get; set; }
		public bool Dimsah { get; set; }
		public ObjectId Dimblk { get; set; }
		public ObjectId Dimblk1 { get; set; }
		public ObjectId Dimblk2 { get; set; }
		public string Dimblks { get; set; }
		public string Dimblk1s { get; set; }
		public string Dimblk2s { get; set; }
		public string Dimldrblks { get; set; }
	}
}
