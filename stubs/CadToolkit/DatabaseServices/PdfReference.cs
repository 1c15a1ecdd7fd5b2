// Stands in for the toolkit's PDF underlay (Teigha.DatabaseServices.PdfReference).
using System;

namespace Teigha.DatabaseServices
{
	public class PdfReference : UnderlayReference
	{
		public PdfReference() : base(IntPtr.Zero, true)
		{
		}
	}
}
