// Stands in for the drawing toolkit's table of named views (Teigha.DatabaseServices.ViewTable).
using System;

namespace Teigha.DatabaseServices
{
	public sealed class ViewTable : SymbolTable
	{
		public ViewTable() : base(IntPtr.Zero, true)
		{
		}
	}
}
