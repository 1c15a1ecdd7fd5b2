// Stands in for the toolkit's registered application (Teigha.DatabaseServices.RegAppTableRecord): a name that extended data may use.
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
