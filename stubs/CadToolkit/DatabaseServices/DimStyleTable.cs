// Stands in for the toolkit's dimension style table (Teigha.DatabaseServices.DimStyleTable).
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
