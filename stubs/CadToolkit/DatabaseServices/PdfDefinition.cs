// Stands in for the toolkit's PDF underlay definition (Teigha.DatabaseServices.PdfDefinition).
using System;

namespace Teigha.DatabaseServices
{
	public class PdfDefinition : UnderlayDefinition
	{
		public PdfDefinition() : base(IntPtr.Zero, true)
		{
		}
	}
}
