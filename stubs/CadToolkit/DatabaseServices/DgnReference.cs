// Stands in for the toolkit's DGN underlay (Teigha.DatabaseServices.DgnReference).
using System;

namespace Teigha.DatabaseServices
{
	public class DgnReference : UnderlayReference
	{
		public DgnReference() : base(IntPtr.Zero, true)
		{
		}
	}
}
