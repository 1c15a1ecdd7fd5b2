// Stands in for the drawing toolkit's table of viewports (Teigha.DatabaseServices.ViewportTable).
using System;

namespace Teigha.DatabaseServices
{
	public sealed class ViewportTable : SymbolTable
	{
		public ViewportTable() : base(IntPtr.Zero, true)
		{
		}
	}
}
