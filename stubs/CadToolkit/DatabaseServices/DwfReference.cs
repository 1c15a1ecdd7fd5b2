// Stands in for the toolkit's DWF underlay (Teigha.DatabaseServices.DwfReference).
using System;

namespace Teigha.DatabaseServices
{
	public class DwfReference : UnderlayReference
	{
		public DwfReference() : base(IntPtr.Zero, true)
		{
		}
	}
}
