// Stands in for the drawing toolkit's table of dimension styles (Teigha.DatabaseServices.DimStyleTable).
using System;

namespace Teigha.DatabaseServices
{
	public sealed class DimStyleTable : SymbolTable
	{
		public DimStyleTable() : base(IntPtr.Zero, true)
		{
		}
	}
}
