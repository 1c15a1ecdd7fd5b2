// Stands in for the toolkit's table of registered applications (Teigha.DatabaseServices.RegAppTable).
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
