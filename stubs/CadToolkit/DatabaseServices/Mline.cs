// Stands in for the toolkit's multiline (Teigha.DatabaseServices.Mline).
using System;

namespace Teigha.DatabaseServices
{
	public class Mline : Entity
	{
		public Mline() : base(IntPtr.Zero, true)
		{
		}
	}
}
