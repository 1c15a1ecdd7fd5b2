// Stands in for the drawing toolkit's table of user coordinate systems (Teigha.DatabaseServices.UcsTable).
using System;

namespace Teigha.DatabaseServices
{
	public sealed class UcsTable : SymbolTable
	{
		public UcsTable() : base(IntPtr.Zero, true)
		{
		}
	}
}
