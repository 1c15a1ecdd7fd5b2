// Stands in for the toolkit's dimension style (Teigha.DatabaseServices.DimStyleTableRecord).
using System;

namespace Teigha.DatabaseServices
{
	public class DimStyleTableRecord : SymbolTableRecord
	{
		public DimStyleTableRecord() : base(IntPtr.Zero, true)
		{
		}
	}
}
