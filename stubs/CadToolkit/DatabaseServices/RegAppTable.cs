// Stands in for the toolkit's table of registered applications (Teigha.DatabaseServices.RegAppTable), the names extended data is kept under.
using System;

namespace Teigha.DatabaseServices
{
	public sealed class RegAppTable : SymbolTable
	{
		public RegAppTable() : base(IntPtr.Zero, true)
		{
		}
	}
}
