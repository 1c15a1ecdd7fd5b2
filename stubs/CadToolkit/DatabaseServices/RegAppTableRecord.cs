// Stands in for the toolkit's registered application (Teigha.DatabaseServices.RegAppTableRecord).
using System;

namespace Teigha.DatabaseServices
{
	public class RegAppTableRecord : SymbolTableRecord
	{
		public RegAppTableRecord() : base(IntPtr.Zero, true)
		{
		}
	}
}
